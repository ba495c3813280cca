using UnityEngine;
using System.Collections;

/// <summary>A notice with a title and a text, shown for the given seconds; notices wait for each
/// other and come one after another.</summary>
[System.Serializable]
public class GeneerinenIkkuna : MonoBehaviour {
	
	public GameObject paneeli;
	
	public TextMesh otsikkoTeksti;
	
	public TextMesh sisaltoTeksti;
	
	private bool naytetaan;
	
	public virtual IEnumerator Viesti(string otsikko, string teksti, float aika) {
		while (naytetaan)
			yield return null;
		naytetaan = true;
		otsikkoTeksti.text = otsikko;
		sisaltoTeksti.text = teksti;
		paneeli.SetActive(true);
		yield return new WaitForSeconds(aika);
		paneeli.SetActive(false);
		naytetaan = false;
	}
	
}
