using UnityEngine;
using System.Collections;

/// <summary>A text that fits itself to its place.</summary>
[System.Serializable]
public class TekstiSkaalaaja : MonoBehaviour {
	
	public virtual void AsetaTeksti(string teksti) { throw new System.NotImplementedException("E"); }

}
