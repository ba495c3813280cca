using UnityEngine;
using System.Collections;

/// <summary>A text that counts up to a number: from 0 to the amount in kesto seconds, with thousands
/// separated. PysaytaAnimaatio ends the count at once on the amount.</summary>
[System.Serializable]
public class TekstiIncrement : MonoBehaviour {
	
	public float kesto = 1f;
	
	private bool pysaytetty;
	
	public virtual IEnumerator AloitaAnimaatio2(int maara) {
		pysaytetty = false;
		for (float kulunut = 0; kulunut < kesto; kulunut += Time.deltaTime) {
			if (pysaytetty)
				yield break;
			AsetaTeksti(Tietoja.MuotoileRahamaara((int)(maara * kulunut / kesto)));
			yield return null;
		}
		AsetaTeksti(Tietoja.MuotoileRahamaara(maara));
	}
	
	public virtual void AsetaTeksti(string teksti) {
		((TextMesh)GetComponent(typeof(TextMesh))).text = teksti;
	}
	
	public virtual void PysaytaAnimaatio(int maara) {
		pysaytetty = true;
		AsetaTeksti(Tietoja.MuotoileRahamaara(maara));
	}
	
}
