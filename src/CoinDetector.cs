using UnityEngine;
using System.Collections;

/// <summary>The beggar ("Bansku"): a tap throws a coin to him, and he counts it on arrival.</summary>
[System.Serializable]
public class CoinDetector : MonoBehaviour {
	
	public virtual IEnumerator AloitaCoinCannon() { throw new System.NotImplementedException("D"); }
	public virtual void LopetaCoinCannon() { throw new System.NotImplementedException("D"); }
	public virtual void AsetaCoinComboLevel(int uusiLevel) { throw new System.NotImplementedException("D"); }
	public virtual void AsetaLevel(int puLevel) { throw new System.NotImplementedException("D"); }

}
