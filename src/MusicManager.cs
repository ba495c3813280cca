using UnityEngine;
using System.Collections;

/// <summary>Music and sound effects, and their settings.</summary>
[System.Serializable]
public class MusicManager : MonoBehaviour {
	
	public virtual void SoitaAani(int aaniNro) { throw new System.NotImplementedException("D"); }
	public virtual void SoitaAani(MUD aani) { throw new System.NotImplementedException("D"); }
	public virtual void SoitaAani(MUD aani, float voimakkuus) { throw new System.NotImplementedException("D"); }
	public virtual void AsetaMusiikki(int paalla) { throw new System.NotImplementedException("E"); }
	public virtual void AsetaSfx(int paalla) { throw new System.NotImplementedException("E"); }
	public virtual bool OnkoMutella() { throw new System.NotImplementedException("E"); }
	public virtual void OdotaJaAloitaMusiikkiAlusta() { throw new System.NotImplementedException("E"); }

}
