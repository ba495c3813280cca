using UnityEngine;
using System.Collections;

/// <summary>The car ride.</summary>
[System.Serializable]
public class AutoSceneManager : MonoBehaviour {
	
	public virtual IEnumerator Kaynnista() { throw new System.NotImplementedException("M"); }

}
