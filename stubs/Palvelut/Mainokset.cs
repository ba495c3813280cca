// Stands in for the interstitial ads (AdMob), on the object "Mainokset". An interstitial is loaded,
// then shown once; AsetaAdFree ends the ads for good and keeps that in "AdFree", the key the game
// reads.
using UnityEngine;

public class Mainokset : MonoBehaviour {
	
	public bool ladattu;
	
	public int naytetyt;
	
	void LoadAdMobIntersitial() {
		ladattu = !PlayerPrefs.HasKey("AdFree");
	}
	
	void ShowAdMobIntersitial() {
		if (!ladattu || PlayerPrefs.HasKey("AdFree"))
			return;
		ladattu = false;
		naytetyt++;
		print("Interstitial ad shown");
	}
	
	void AsetaAdFree() {
		PlayerPrefs.SetInt("AdFree", 1);
		ladattu = false;
		print("Ads removed");
	}
	
}
