using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Short hands for building the scene: objects, texts, pictures, buttons and blank sprites.</summary>
public static class Rakentaja {
	
	private static Dictionary<string, Sprite> spritet = new Dictionary<string, Sprite>();
	
	public static GameObject O(string nimi, GameObject vanhempi = null, float x = 0, float y = 0, bool aktiivinen = true) {
		GameObject go = new GameObject(nimi);
		if (vanhempi != null)
			go.transform.SetParent(vanhempi.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		if (!aktiivinen)
			go.SetActive(false);
		return go;
	}
	
	/// <summary>A text with its renderer.</summary>
	public static TextMesh T(string nimi, GameObject vanhempi, float x = 0, float y = 0, string teksti = "") {
		GameObject go = O(nimi, vanhempi, x, y);
		go.AddComponent<MeshRenderer>();
		TextMesh tm = go.AddComponent<TextMesh>();
		tm.text = teksti;
		return tm;
	}
	
	/// <summary>A UI text.</summary>
	public static Text UT(string nimi, GameObject vanhempi, float x = 0, float y = 0) {
		return O(nimi, vanhempi, x, y).AddComponent<Text>();
	}
	
	/// <summary>A picture.</summary>
	public static SpriteRenderer K(string nimi, GameObject vanhempi, float x = 0, float y = 0, string sprite = null) {
		SpriteRenderer sr = O(nimi, vanhempi, x, y).AddComponent<SpriteRenderer>();
		if (sprite != null)
			sr.sprite = S(sprite);
		return sr;
	}
	
	/// <summary>A button: a picture with a collider whose tap sends viesti (with arvo) to PeliController.</summary>
	public static OnMouse Nappi(string nimi, GameObject vanhempi, float x, float y, string viesti, string arvo = null) {
		SpriteRenderer sr = K(nimi, vanhempi, x, y, nimi);
		sr.gameObject.AddComponent<BoxCollider2D>();
		OnMouse om = sr.gameObject.AddComponent<OnMouse>();
		om.viesti = viesti;
		om.arvo = arvo;
		return om;
	}
	
	/// <summary>A blank sprite with a name; the same name gives the same sprite.</summary>
	public static Sprite S(string nimi) {
		Sprite s;
		if (!spritet.TryGetValue(nimi, out s))
			spritet[nimi] = s = new Sprite(nimi);
		return s;
	}
	
	/// <summary>Blank sprites etuliite0 .. etuliite(n-1).</summary>
	public static Sprite[] Sarja(string etuliite, int maara) {
		Sprite[] sarja = new Sprite[maara];
		for (int i = 0; i < maara; i++)
			sarja[i] = S(etuliite + i);
		return sarja;
	}
	
	public static GameObject Prefab(GameObject go) {
		return Host.MakePrefab(go);
	}
	
}
