using UnityEngine;
using System.Collections;

/// <summary>The holiday sales: Christmas and Valentine's prices and objects.</summary>
[System.Serializable]
public class JouluMuutokset : MonoBehaviour {
	
	public virtual void MuutaJoulu() { throw new System.NotImplementedException("F"); }
	public virtual void MuutaAle(Alennukset ale) { throw new System.NotImplementedException("F"); }

}
