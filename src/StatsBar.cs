using UnityEngine;

/// <summary>A bar that shows a share from 0 to 1 by the width of its fill.</summary>
[System.Serializable]
public class StatsBar : MonoBehaviour {
	
	public Transform tayte;
	
	public float pituus;
	
	public virtual void AsetaPituus(float uusiPituus) {
		pituus = Mathf.Clamp01(uusiPituus);
		Vector3 koko = tayte.localScale;
		koko.x = pituus;
		tayte.localScale = koko;
	}
	
}
