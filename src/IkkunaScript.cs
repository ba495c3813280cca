using UnityEngine;
using System.Collections;

/// <summary>The sorting layers of the message window.</summary>
[System.Serializable]
public class IkkunaScript : MonoBehaviour {
	
	public virtual void MuutaLayer(int uusiLayer) { throw new System.NotImplementedException("E"); }
	public virtual void MuutaLayeritAlkuun() { throw new System.NotImplementedException("E"); }
	public virtual void AsetaNapitEteen(bool eteen) { throw new System.NotImplementedException("E"); }

}
