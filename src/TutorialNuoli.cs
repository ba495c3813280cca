using UnityEngine;
using System.Collections;

/// <summary>The tutorial's arrow: it moves to what the player should tap, blinks, and fades out.</summary>
[System.Serializable]
public class TutorialNuoli : MonoBehaviour {
	
	public SpriteRenderer sr;
	
	public float vilkkuvali = 0.4f;
	
	private bool vilkkuu;
	private float vilkkuAika;
	private bool haipyy;
	
	public virtual void Awake() {
		if (sr == null)
			sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}
	
	public virtual void Update() {
		if (haipyy) {
			Color c = sr.color;
			c.a = Mathf.Max(0f, c.a - Time.deltaTime * 2f);
			sr.color = c;
			if (c.a <= 0f)
				haipyy = false;
		}
		else if (vilkkuu) {
			vilkkuAika += Time.deltaTime;
			if (vilkkuAika >= vilkkuvali) {
				vilkkuAika = 0;
				sr.enabled = !sr.enabled;
			}
		}
	}
	
	/// <summary>Moves the arrow to the world point, keeping its depth.</summary>
	public virtual void Siirra(Vector2 paikka) {
		Vector3 p = transform.position;
		p.x = paikka.x;
		p.y = paikka.y;
		transform.position = p;
	}
	
	/// <summary>Moves the arrow and turns it to the given angle (180 points down).</summary>
	public virtual void Siirra(Vector2 paikka, float kulma) {
		Siirra(paikka);
		transform.rotation = Quaternion.Euler(0, 0, kulma);
	}
	
	public virtual void AloitaVilkutus(bool nopea) {
		haipyy = false;
		Color c = sr.color;
		c.a = 1f;
		sr.color = c;
		vilkkuu = true;
		vilkkuAika = 0;
		vilkkuvali = nopea ? 0.2f : 0.4f;
	}
	
	public virtual void AloitaFadeOut() {
		vilkkuu = false;
		sr.enabled = true;
		haipyy = true;
	}
	
	public virtual void AsetaSortingLayer(string layer) {
		sr.sortingLayerName = layer;
	}
	
	public virtual string HaeSortingLayer() {
		return sr.sortingLayerName;
	}
	
}
