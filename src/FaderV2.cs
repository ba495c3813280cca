using UnityEngine;
using System.Collections;

/// <summary>Fades a money pile in and out.</summary>
[System.Serializable]
public class FaderV2 : MonoBehaviour {
	
	public virtual IEnumerator Fade() { throw new System.NotImplementedException("D"); }
	public virtual void FadeIn() { throw new System.NotImplementedException("D"); }
	public virtual void aVari(float alfa) { throw new System.NotImplementedException("D"); }

}
