using UnityEngine;
using System.Collections;

/// <summary>
/// A button of the scene: a tap sends viesti (with arvo, if given: a number, true/false or text) to
/// kohde, PeliController's object unless another is set; painettuViesti is sent when the press
/// begins. Vilkuta blinks the button.
/// </summary>
[System.Serializable]
public class OnMouse : MonoBehaviour {
	
	public GameObject kohde;
	
	public string viesti;
	
	public string arvo;
	
	public string painettuViesti;
	
	public virtual void OnMouseDown() {
		if (!string.IsNullOrEmpty(painettuViesti))
			HaeKohde().SendMessage(painettuViesti);
	}
	
	public virtual void OnMouseUpAsButton() {
		if (string.IsNullOrEmpty(viesti))
			return;
		if (string.IsNullOrEmpty(arvo))
			HaeKohde().SendMessage(viesti);
		else
			HaeKohde().SendMessage(viesti, Arvo());
	}
	
	private GameObject HaeKohde() {
		return kohde != null ? kohde : GameObject.Find("PeliController");
	}
	
	private object Arvo() {
		int luku;
		if (arvo == "true" || arvo == "false")
			return arvo == "true";
		if (int.TryParse(arvo, out luku))
			return luku;
		return arvo;
	}
	
	/// <summary>Blinks the button the given times.</summary>
	public virtual IEnumerator Vilkuta(int kerrat) {
		SpriteRenderer sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		for (int i = 0; i < kerrat; i++) {
			sr.color = new Color(1, 1, 1, 0.5f);
			yield return new WaitForSeconds(0.3f);
			sr.color = new Color(1, 1, 1, 1);
			yield return new WaitForSeconds(0.3f);
		}
	}
	
}
