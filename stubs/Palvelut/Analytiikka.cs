// Stands in for the analytics service, on PeliController's object: the player's place and the type
// of each watched video ad are recorded and printed.
using System.Collections.Generic;
using UnityEngine;

public class Analytiikka : MonoBehaviour {
	
	public List<string> tapahtumat = new List<string>();
	
	void AnalyticsPaikka(int paikka) {
		Kirjaa("place " + paikka);
	}
	
	void AnalyticsMainosTyyppi(int tyyppi) {
		Kirjaa("video ad type " + tyyppi);
	}
	
	void Kirjaa(string tapahtuma) {
		tapahtumat.Add(tapahtuma);
		print("Analytics: " + tapahtuma);
	}
	
}
