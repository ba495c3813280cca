using UnityEngine;

/// <summary>
/// The views beside the street, from left to right: the tour (-1), the library (0), the workplace
/// (1) and the street (2). The arrows step one view while paalla is set.
/// </summary>
[System.Serializable]
public class SwipeControl : MonoBehaviour {
	
	public int kuvakulma = 2;
	
	public bool paalla = true;
	
	private string[] paikat = new string[] {"Imperium", "Kirjasto", "Tyot", "Home"};
	
	public virtual void LisaaKuvakulma() {
		if (!paalla || kuvakulma >= 2)
			return;
		Siirry(kuvakulma + 1);
	}
	
	public virtual void VahennaKuvakulma() {
		if (!paalla || kuvakulma <= -1)
			return;
		Siirry(kuvakulma - 1);
	}
	
	private void Siirry(int uusi) {
		PeliController pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		pc.SiirraKamera(paikat[uusi + 1]);
		kuvakulma = uusi;
	}
	
}
