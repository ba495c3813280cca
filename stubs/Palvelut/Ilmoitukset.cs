// Stands in for the local push notifications, on PeliController's object: the two notifications are
// switched on (1) or off (0) and kept as settings in "Notification1" and "Notification2".
using UnityEngine;

public class Ilmoitukset : MonoBehaviour {
	
	void Notification1Paalle(int paalla) {
		Aseta(1, paalla);
	}
	
	void Notification2Paalle(int paalla) {
		Aseta(2, paalla);
	}
	
	void Aseta(int nro, int paalla) {
		PlayerPrefs.SetInt("Notification" + nro, paalla);
		print("Notification " + nro + (paalla == 1 ? " on" : " off"));
	}
	
}
