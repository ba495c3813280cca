using UnityEngine;
using System.Collections;

/// <summary>The clock of the game and the time away.</summary>
[System.Serializable]
public class UNBAika : MonoBehaviour {
	
	public virtual System.DateTime HaeAika() { throw new System.NotImplementedException("J"); }

}
