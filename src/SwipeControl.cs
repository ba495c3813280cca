using UnityEngine;
using System.Collections;

/// <summary>The views left and right of the street.</summary>
[System.Serializable]
public class SwipeControl : MonoBehaviour {
	
	public int kuvakulma;
	
	public bool paalla;
	
	public virtual void LisaaKuvakulma() { throw new System.NotImplementedException("E"); }
	public virtual void VahennaKuvakulma() { throw new System.NotImplementedException("E"); }

}
