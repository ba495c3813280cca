using UnityEngine;
using System.Collections;

/// <summary>The text of the cards.</summary>
[System.Serializable]
public class SeteliTeksti : MonoBehaviour {
	
	public virtual void AsetaTeksti(int setelit) { throw new System.NotImplementedException("D"); }

}
