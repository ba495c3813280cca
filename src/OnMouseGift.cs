using UnityEngine;

/// <summary>The gift button in a BegChat garage: once it may be pressed (SaaPainaa), a tap sends the
/// stranger a gift, and then it is dim again.</summary>
[System.Serializable]
public class OnMouseGift : MonoBehaviour {
	
	private bool painettava;
	
	public virtual void SaaPainaa() {
		painettava = true;
		AsetaVari(1f);
	}
	
	public virtual void OnMouseUpAsButton() {
		if (!painettava)
			return;
		painettava = false;
		AsetaVari(0.6f);
		((PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController))).LahetaGift();
	}
	
	private void AsetaVari(float kirkkaus) {
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = new Color(kirkkaus, kirkkaus, kirkkaus, 1);
	}
	
}
