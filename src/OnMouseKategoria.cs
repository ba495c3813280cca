using UnityEngine;
using System.Collections;

/// <summary>A tab of the shop.</summary>
[System.Serializable]
public class OnMouseKategoria : MonoBehaviour {
	
	public virtual void MuutaPainetuksi() { throw new System.NotImplementedException("E"); }
	public virtual void MuutaMuutTakaisinAlkuun() { throw new System.NotImplementedException("E"); }

}
