using UnityEngine;
using System.Collections;

/// <summary>The tour bus: it drives out and back and carries the loot.</summary>
[System.Serializable]
public class Bussi : MonoBehaviour {
	
	public Transform runkoTr;
	
	public virtual void AsetaTestiversio() { throw new System.NotImplementedException("L"); }
	public virtual void RakennaBussinSisalto(int kerjalaiset, int[] palkintojenTasot) { throw new System.NotImplementedException("L"); }
	public virtual IEnumerator SiirraAlkupaikkaan() { throw new System.NotImplementedException("L"); }
	public virtual void SiirraBussiPoisTielta() { throw new System.NotImplementedException("L"); }
	public virtual void TyhjennaBussinSisalto() { throw new System.NotImplementedException("L"); }
	public virtual IEnumerator SiirraBussi() { throw new System.NotImplementedException("L"); }

}
