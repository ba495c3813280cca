using UnityEngine;
using System.Collections.Generic;

/// <summary>The sorting of the message window: MuutaLayer lifts the whole window by the given amount,
/// AsetaNapitEteen lifts its buttons above the rest, MuutaLayeritAlkuun puts everything back.</summary>
[System.Serializable]
public class IkkunaScript : MonoBehaviour {
	
	public GameObject napit;
	
	private List<Renderer> renderit = new List<Renderer>();
	private List<int> alkuperaiset = new List<int>();
	private int nappienLisa;
	
	public virtual void Awake() {
		foreach (Renderer r in GetComponentsInChildren<Renderer>(true)) {
			renderit.Add(r);
			alkuperaiset.Add(r.sortingOrder);
		}
	}
	
	public virtual void MuutaLayer(int uusiLayer) {
		bool eteen = nappienLisa > 0;
		for (int i = 0; i < renderit.Count; i++)
			renderit[i].sortingOrder = alkuperaiset[i] + uusiLayer;
		nappienLisa = 0;
		AsetaNapitEteen(eteen);
	}
	
	public virtual void MuutaLayeritAlkuun() {
		nappienLisa = 0;
		for (int i = 0; i < renderit.Count; i++)
			renderit[i].sortingOrder = alkuperaiset[i];
	}
	
	public virtual void AsetaNapitEteen(bool eteen) {
		int lisa = eteen ? 10 : 0;
		foreach (Renderer r in napit.GetComponentsInChildren<Renderer>(true))
			r.sortingOrder += lisa - nappienLisa;
		nappienLisa = lisa;
	}
	
}
