using UnityEngine;

/// <summary>A category of the garage's decoration and its choices.</summary>
[System.Serializable]
public class Sisustukset {
	
	public string nimi;
	
	public VarastoSisustus[] valinnat;
	
	public virtual void Init(int kategoriaNro) {
		throw new System.NotImplementedException("M");
	}
	
	public virtual void VaihdaSisustus(int nro) {
		throw new System.NotImplementedException("M");
	}
	
}
