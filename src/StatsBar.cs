using UnityEngine;
using System.Collections;

/// <summary>A bar that shows a share from 0 to 1.</summary>
[System.Serializable]
public class StatsBar : MonoBehaviour {
	
	public virtual void AsetaPituus(float pituus) { throw new System.NotImplementedException("D"); }

}
