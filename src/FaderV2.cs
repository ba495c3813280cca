using UnityEngine;
using System.Collections;

/// <summary>A money pile that fades in when coins come quickly and out when they stop.</summary>
[System.Serializable]
public class FaderV2 : MonoBehaviour {
	
	public float aika = 0.5f;
	
	private float kohde;
	
	public virtual void Update() {
		SpriteRenderer sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		Color c = sr.color;
		if (c.a == kohde)
			return;
		c.a = Mathf.MoveTowards(c.a, kohde, Time.deltaTime / aika);
		sr.color = c;
	}
	
	public virtual void FadeIn() {
		kohde = 1f;
	}
	
	/// <summary>Fades the pile out and waits until it is gone.</summary>
	public virtual IEnumerator Fade() {
		kohde = 0f;
		while (((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color.a > 0f)
			yield return null;
	}
	
	/// <summary>Sets the pile's alpha at once.</summary>
	public virtual void aVari(float alfa) {
		kohde = alfa;
		SpriteRenderer sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		Color c = sr.color;
		c.a = alfa;
		sr.color = c;
	}
	
}
