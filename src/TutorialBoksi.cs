using UnityEngine;
using System.Collections;

/// <summary>The tutorial's text box.</summary>
[System.Serializable]
public class TutorialBoksi : MonoBehaviour {
	
	public virtual void SiirraAlas() { throw new System.NotImplementedException("P"); }

}
