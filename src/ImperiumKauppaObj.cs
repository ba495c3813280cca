using UnityEngine;
using System.Collections;

/// <summary>The shop object of a tour upgrade.</summary>
[System.Serializable]
public class ImperiumKauppaObj : MonoBehaviour {
	
	public TextMesh levelTeksti;
	
	public TextMesh nimiTeksti;
	
	public TextMesh descriptionTeksti;
	
	public TextMesh hintaTeksti;
	
	public virtual void AsetaValuuttaKuva(Sprite kuva) { throw new System.NotImplementedException("L"); }
	public virtual void AsetaLukko(bool lukossa) { throw new System.NotImplementedException("L"); }

}
