using UnityEngine;
using System.Collections;

/// <summary>The beggar's clothes by type, which are unlocked, and the clothes store.</summary>
[System.Serializable]
public class PelaajaController : MonoBehaviour {
	
	public virtual void AloitaVaatevaihto() { throw new System.NotImplementedException("I"); }
	public virtual void AvaaVaate(string tyyppi, int nro) { throw new System.NotImplementedException("I"); }
	public virtual bool OnkoVaatettaAvattu(string tyyppi, int nro) { throw new System.NotImplementedException("I"); }
	public virtual string HaeVaatteenNimi(string tyyppi, int nro) { throw new System.NotImplementedException("I"); }
	public virtual Sprite HaeVaatteenSprite(string tyyppi, int nro) { throw new System.NotImplementedException("I"); }
	public virtual string HaeNVaateNimi() { throw new System.NotImplementedException("I"); }
	public virtual int HaeNVaateHinta() { throw new System.NotImplementedException("I"); }
	public virtual void OstaVaate() { throw new System.NotImplementedException("I"); }
	public virtual int[,] HaeAvatutVaatteet() { throw new System.NotImplementedException("N"); }

}
