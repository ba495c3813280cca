using UnityEngine;
using System.Collections;

/// <summary>A slide and fade animation between two places.</summary>
[System.Serializable]
public class LoopClamp : MonoBehaviour {
	
	public plTilat plTila;
	
	public virtual void Kaynnista() { throw new System.NotImplementedException("E"); }
	public virtual void Takaisin() { throw new System.NotImplementedException("E"); }
	public virtual void Jatka() { throw new System.NotImplementedException("E"); }
	public virtual void Pysayta() { throw new System.NotImplementedException("E"); }
	public virtual void AsetaAlkuun() { throw new System.NotImplementedException("E"); }
	public virtual void AsetaVariA(float alfa) { throw new System.NotImplementedException("E"); }
	public virtual void AsetaKohdatZ(float z) { throw new System.NotImplementedException("E"); }
	public virtual void PidennaAikaa(float lisa) { throw new System.NotImplementedException("E"); }
	public virtual float HaeAikaLisays() { throw new System.NotImplementedException("E"); }
	public virtual float HaePaikkaY() { throw new System.NotImplementedException("E"); }

}
