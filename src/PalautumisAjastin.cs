using UnityEngine;
using System.Collections;

/// <summary>The recovery timer of one tour destination.</summary>
[System.Serializable]
public class PalautumisAjastin : MonoBehaviour {
	
	public int paikkaNro;
	
	public int aikaaJaljella;
	
	public virtual void Init(int _paikkaNro, int _aikaaJaljella, int kokonaisAika) { throw new System.NotImplementedException("L"); }
	public virtual void AloitaPalautuminen() { throw new System.NotImplementedException("L"); }
	public virtual void VahennaAikaaJaljella(int ero) { throw new System.NotImplementedException("L"); }
	public virtual void LopetaAjastin() { throw new System.NotImplementedException("L"); }

}
