using UnityEngine;
using System.Collections;

/// <summary>
/// The main camera: its place, its mode (tila: 0 still, 1 the workplace's floors, 4 - 8 the shop
/// lists), the upper limit of the floors (maxY), freezing, and whether it has moved since a check.
/// In modes other than 0 a drag with the mouse scrolls the camera up and down within its limits.
/// </summary>
[System.Serializable]
public class CameraControl : MonoBehaviour {
	
	public int tila;
	
	public float minY;
	
	public float maxY;
	
	public bool pysaytetty;
	
	private bool jaadytetty;
	private Vector3 tarkistusPaikka;
	private float edellinenHiiriY;
	
	public virtual void Update() {
		if (tila == 0 || pysaytetty || jaadytetty)
			return;
		if (Input.GetMouseButtonDown(0))
			edellinenHiiriY = Input.mousePosition.y;
		else if (Input.GetMouseButton(0)) {
			float ero = (edellinenHiiriY - Input.mousePosition.y) / 100f;
			edellinenHiiriY = Input.mousePosition.y;
			float y = Mathf.Clamp(transform.position.y + ero, minY, Mathf.Max(minY, maxY));
			AsetaKameranPaikka(transform.position.x, y);
		}
	}
	
	public virtual void AsetaKameranPaikka(float x, float y) {
		Vector3 paikka = transform.position;
		paikka.x = x;
		paikka.y = y;
		transform.position = paikka;
	}
	
	public virtual float HaeKameranPaikkaX() {
		return transform.position.x;
	}
	
	public virtual float HaeKameranPaikkaY() {
		return transform.position.y;
	}
	
	/// <summary>Keeps the camera still until JatkaLiiketta.</summary>
	public virtual IEnumerator JaadytaLiikkuminen() {
		jaadytetty = true;
		while (jaadytetty)
			yield return null;
	}
	
	public virtual void JatkaLiiketta() {
		jaadytetty = false;
	}
	
	public virtual void AloitaPaikallaanTarkistus() {
		tarkistusPaikka = transform.position;
	}
	
	/// <summary>True while the camera is where it was at AloitaPaikallaanTarkistus.</summary>
	public virtual bool OllaankoPaikallaan() {
		return transform.position == tarkistusPaikka;
	}
	
}
