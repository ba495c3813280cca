using UnityEngine;

/// <summary>The beggar's pet: level 0 has none, level n shows elainSpritet[n-1]; kokoKuvat are the
/// pets' pictures in the menu.</summary>
[System.Serializable]
public class Lemmikki : MonoBehaviour {
	
	public Sprite[] elainSpritet;
	
	public Sprite[] kokoKuvat;
	
	public int nykyinen;
	
	public virtual void VaihdaLemmikki(int uusiElain) {
		nykyinen = uusiElain;
		SpriteRenderer sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		sr.sprite = uusiElain > 0 ? elainSpritet[Mathf.Min(uusiElain, elainSpritet.Length) - 1] : null;
		sr.enabled = uusiElain > 0;
	}
	
}
