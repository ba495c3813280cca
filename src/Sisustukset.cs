using UnityEngine;

/// <summary>A category of the garage's decoration and its choices; the chosen one is shown on kohde.</summary>
[System.Serializable]
public class Sisustukset {
	
	public string nimi;
	
	public VarastoSisustus[] valinnat;
	
	public SpriteRenderer kohde;
	
	public int kategoriaNro;
	
	public int nykyinen;
	
	public virtual void Init(int kategoriaNro) {
		this.kategoriaNro = kategoriaNro;
	}
	
	public virtual void VaihdaSisustus(int nro) {
		nykyinen = nro;
		kohde.sprite = valinnat[nro].kuva;
	}
	
}
