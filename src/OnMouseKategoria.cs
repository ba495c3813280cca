using UnityEngine;

/// <summary>A tab of the shop: a tap opens its view; the pressed tab is lit and the others dimmed.</summary>
[System.Serializable]
public class OnMouseKategoria : MonoBehaviour {
	
	public int nakyma;
	
	public OnMouseKategoria[] muut;
	
	public bool painettu;
	
	public virtual void OnMouseUpAsButton() {
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		pc.AvaaKauppaNakyma(nakyma);
		MuutaPainetuksi();
		MuutaMuutTakaisinAlkuun();
	}
	
	public virtual void MuutaPainetuksi() {
		painettu = true;
		AsetaVari(1f);
	}
	
	public virtual void MuutaMuutTakaisinAlkuun() {
		foreach (OnMouseKategoria k in muut) {
			k.painettu = false;
			k.AsetaVari(0.6f);
		}
	}
	
	private void AsetaVari(float kirkkaus) {
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = new Color(kirkkaus, kirkkaus, kirkkaus, 1);
	}
	
}
