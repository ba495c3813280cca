using UnityEngine;
using System.Collections;

/// <summary>The main camera: its place, its mode (tila), its limits, freezing, and whether it has moved.</summary>
[System.Serializable]
public class CameraControl : MonoBehaviour {
	
	public int tila;
	
	public float maxY;
	
	public bool pysaytetty;
	
	public virtual void AsetaKameranPaikka(float x, float y) { throw new System.NotImplementedException("E"); }
	public virtual float HaeKameranPaikkaX() { throw new System.NotImplementedException("E"); }
	public virtual float HaeKameranPaikkaY() { throw new System.NotImplementedException("E"); }
	public virtual IEnumerator JaadytaLiikkuminen() { throw new System.NotImplementedException("E"); }
	public virtual void JatkaLiiketta() { throw new System.NotImplementedException("E"); }
	public virtual void AloitaPaikallaanTarkistus() { throw new System.NotImplementedException("E"); }
	public virtual bool OllaankoPaikallaan() { throw new System.NotImplementedException("E"); }

}
