using UnityEngine;
using System.Collections;

/// <summary>The tutorial's arrow.</summary>
[System.Serializable]
public class TutorialNuoli : MonoBehaviour {
	
	public SpriteRenderer sr;
	
	public virtual void Siirra(Vector2 paikka) { throw new System.NotImplementedException("P"); }
	public virtual void Siirra(Vector2 paikka, float kulma) { throw new System.NotImplementedException("P"); }
	public virtual void AloitaVilkutus(bool nopea) { throw new System.NotImplementedException("P"); }
	public virtual void AloitaFadeOut() { throw new System.NotImplementedException("P"); }
	public virtual void AsetaSortingLayer(string layer) { throw new System.NotImplementedException("P"); }
	public virtual string HaeSortingLayer() { throw new System.NotImplementedException("P"); }

}
