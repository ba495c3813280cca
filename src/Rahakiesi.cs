using UnityEngine;
using System.Collections;

/// <summary>The money bag that crosses the street now and then.</summary>
[System.Serializable]
public class Rahakiesi : MonoBehaviour {
	
	public virtual IEnumerator Liiku(int maara) { throw new System.NotImplementedException("D"); }

}
