using UnityEngine;
using System.Collections;

/// <summary>The powerup balloon.</summary>
[System.Serializable]
public class PowerupControl : MonoBehaviour {
	
	public virtual void AsetaPowerupLevel(int pUpNro, int puLevel) { throw new System.NotImplementedException("D"); }
	public virtual void AsetaPowerupYleisLevel(int puLevel) { throw new System.NotImplementedException("D"); }

}
