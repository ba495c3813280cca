using UnityEngine;
using System.Collections;

/// <summary>The money bag that crosses the street now and then (SpawnIhmiset sends it): it goes from
/// the left edge to the right one, and a tap on the way collects its coins (LisaaSiivu tNro 5).</summary>
[System.Serializable]
public class Rahakiesi : MonoBehaviour {
	
	public float reuna = 4.5f;
	
	public float nopeus = 1f;
	
	private int arvo;
	private bool liikkuu;
	
	public virtual void Awake() {
		Nayta(false);
	}
	
	private void Nayta(bool nayta) {
		liikkuu = nayta;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).enabled = nayta;
		((BoxCollider2D)GetComponent(typeof(BoxCollider2D))).enabled = nayta;
	}
	
	public virtual IEnumerator Liiku(int maara) {
		arvo = maara;
		Vector3 p = transform.localPosition;
		p.x = -reuna;
		transform.localPosition = p;
		Nayta(true);
		while (liikkuu && transform.localPosition.x < reuna) {
			p = transform.localPosition;
			p.x += nopeus * Time.deltaTime;
			transform.localPosition = p;
			yield return null;
		}
		Nayta(false);
	}
	
	public virtual void OnMouseDown() {
		if (!liikkuu)
			return;
		Nayta(false);
		((PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController))).LisaaSiivu(arvo, transform.position, 5);
	}

}
