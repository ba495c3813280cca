using UnityEngine;
using System.Collections;

/// <summary>A text that counts up to a number.</summary>
[System.Serializable]
public class TekstiIncrement : MonoBehaviour {
	
	public virtual IEnumerator AloitaAnimaatio2(int maara) { throw new System.NotImplementedException("L"); }
	public virtual void AsetaTeksti(string teksti) { throw new System.NotImplementedException("L"); }
	public virtual void PysaytaAnimaatio(int maara) { throw new System.NotImplementedException("L"); }

}
