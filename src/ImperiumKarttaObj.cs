using UnityEngine;
using System.Collections;

/// <summary>A pin of a destination on the tour map.</summary>
[System.Serializable]
public class ImperiumKarttaObj : MonoBehaviour {
	
	public int paikkaNro;
	
	public virtual void AsetaLukko(bool lukossa) { throw new System.NotImplementedException("L"); }

}
