using UnityEngine;
using System.Collections;

/// <summary>A pin of a destination on the tour map: a locked pin shows its lock, and a tap opens
/// the place's window (a locked place tells its unlock level there).</summary>
[System.Serializable]
public class ImperiumKarttaObj : MonoBehaviour {
	
	public int paikkaNro;
	
	public GameObject lukko;
	
	public virtual void AsetaLukko(bool lukossa) {
		lukko.SetActive(lukossa);
	}
	
	public virtual void OnMouseUpAsButton() {
		((PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController))).AvaaImperiumPaikka(true, paikkaNro);
	}

}
