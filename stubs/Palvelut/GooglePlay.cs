// Stands in for Google Play Games services (sign-in, achievements, leaderboards), on PeliController's
// object. Achievements and leaderboard values are recorded here and printed; signing in answers
// AsetaYhdistetty(true).
using System.Collections.Generic;
using UnityEngine;

public class GooglePlay : MonoBehaviour {
	
	public bool kirjautunut;
	
	public List<int> saavutukset = new List<int>();
	
	public SortedDictionary<int, int> tulostaulut = new SortedDictionary<int, int>();
	
	private int nTulostaulu;
	
	void Achievement(int nro) {
		if (saavutukset.Contains(nro))
			return;
		saavutukset.Add(nro);
		print("Google Play: Achievement unlocked: " + nro);
	}
	
	void AsetaNLeaderboard(int nro) {
		nTulostaulu = nro;
	}
	
	void AsetaLeaderboards(int arvo) {
		tulostaulut[nTulostaulu] = arvo;
		print("Google Play: leaderboard " + nTulostaulu + " score " + arvo);
	}
	
	void AvaaLeaderboards() {
		List<string> rivit = new List<string>();
		foreach (KeyValuePair<int, int> t in tulostaulut)
			rivit.Add(t.Key + ": " + t.Value);
		print("Google Play: leaderboards " + string.Join(", ", rivit));
	}
	
	void NaytaAchievements() {
		print("Google Play: achievements " + string.Join(", ", saavutukset));
	}
	
	void MuutaGooglePlayPaalle() {
		kirjautunut = true;
		print("Google Play: signed in");
		SendMessage("AsetaYhdistetty", true);
	}
	
}
