using UnityEngine;
using System.Collections;

/// <summary>A button of the scene.</summary>
[System.Serializable]
public class OnMouse : MonoBehaviour {
	
	public virtual IEnumerator Vilkuta(int kerrat) { throw new System.NotImplementedException("E"); }

}
