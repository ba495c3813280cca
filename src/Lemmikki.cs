using UnityEngine;
using System.Collections;

/// <summary>The beggar's pet.</summary>
[System.Serializable]
public class Lemmikki : MonoBehaviour {
	
	public Sprite[] kokoKuvat;
	
	public virtual void VaihdaLemmikki(int uusiElain) { throw new System.NotImplementedException("D"); }

}
