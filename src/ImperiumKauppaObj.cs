using UnityEngine;
using System.Collections;

/// <summary>The shop object of a tour upgrade: its texts, the picture of the currency of its price,
/// and a lock while the player's level is too low.</summary>
[System.Serializable]
public class ImperiumKauppaObj : MonoBehaviour {
	
	public TextMesh levelTeksti;
	
	public TextMesh nimiTeksti;
	
	public TextMesh descriptionTeksti;
	
	public TextMesh hintaTeksti;
	
	public SpriteRenderer valuuttaKuva;
	
	public GameObject lukko;
	
	public virtual void AsetaValuuttaKuva(Sprite kuva) {
		valuuttaKuva.sprite = kuva;
	}
	
	public virtual void AsetaLukko(bool lukossa) {
		lukko.SetActive(lukossa);
	}

}
