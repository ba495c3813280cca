using UnityEngine;
using System.Collections;

/// <summary>The extra clothes of a tour beggar: its shirt, trousers and shoes are drawn over the
/// outfit of its clothes code.</summary>
[System.Serializable]
public class ImperiumKerjalainen : MonoBehaviour {
	
	public SpriteRenderer paita;
	
	public SpriteRenderer housut;
	
	public SpriteRenderer kengat;
	
	public virtual void AsetaVaatteet(Sprite paita, Sprite housut, Sprite kengat) {
		this.paita.sprite = paita;
		this.housut.sprite = housut;
		this.kengat.sprite = kengat;
	}

}
