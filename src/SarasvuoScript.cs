using UnityEngine;
using System.Collections;

/// <summary>Double pay for the workers, for a while.</summary>
[System.Serializable]
public class SarasvuoScript : MonoBehaviour {
	
	public virtual void Aloita() { throw new System.NotImplementedException("H"); }
	public virtual void PaivitaAikaEro(int ero, bool jatketaankoPelia) { throw new System.NotImplementedException("H"); }

}
