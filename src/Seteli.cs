using UnityEngine;
using System.Collections;

/// <summary>A coin, money bag or card on the street, that a tap collects.</summary>
[System.Serializable]
public class Seteli : MonoBehaviour {
	
	public virtual void Alusta(int arvo, bool onkoVC, bool sakki, float minVoima, float maxVoima) { throw new System.NotImplementedException("D"); }
	public virtual void PudotaSeteli() { throw new System.NotImplementedException("D"); }

}
