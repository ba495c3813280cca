using UnityEngine;
using System.Collections;

/// <summary>The gift button in a BegChat garage.</summary>
[System.Serializable]
public class OnMouseGift : MonoBehaviour {
	
	public virtual void SaaPainaa() { throw new System.NotImplementedException("M"); }

}
