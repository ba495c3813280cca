using UnityEngine;
using System.Collections;

/// <summary>The extra clothes of a tour beggar.</summary>
[System.Serializable]
public class ImperiumKerjalainen : MonoBehaviour {
	
	public virtual void AsetaVaatteet(Sprite paita, Sprite housut, Sprite kengat) { throw new System.NotImplementedException("L"); }

}
