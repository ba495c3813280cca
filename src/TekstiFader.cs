using UnityEngine;
using System.Collections;

/// <summary>The centre text's fade: Fade brings the text in from clear to full in aika seconds.</summary>
[System.Serializable]
public class TekstiFader : MonoBehaviour {
	
	public float aika = 0.5f;
	
	public virtual IEnumerator Fade() {
		GUIText teksti = (GUIText)GetComponent(typeof(GUIText));
		Color c = teksti.color;
		for (c.a = 0f; c.a < 1f; c.a += Time.deltaTime / aika) {
			teksti.color = c;
			yield return null;
		}
		c.a = 1f;
		teksti.color = c;
	}
	
}
