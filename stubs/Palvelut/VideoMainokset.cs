// Stands in for the rewarded video ads, on PeliController's object. A video loads in latausaika
// seconds and is announced with VideoSaatavilla(true); NaytaVideoMainos "watches" it to the end and
// answers VideoMainosLopussa(true), or VideoMainosEpaonnistui when none is loaded; then the next one
// loads.
using System.Collections;
using UnityEngine;

public class VideoMainokset : MonoBehaviour {
	
	public float latausaika = 5;
	
	public bool ladattu;
	
	public int katsotut;
	
	IEnumerator Start() {
		yield return StartCoroutine(Lataa());
	}
	
	IEnumerator Lataa() {
		yield return new WaitForSeconds(latausaika);
		ladattu = true;
		SendMessage("VideoSaatavilla", true);
	}
	
	void NaytaVideoMainos() {
		if (!ladattu) {
			print("Video ad: none loaded");
			SendMessage("VideoMainosEpaonnistui");
			return;
		}
		ladattu = false;
		katsotut++;
		print("Video ad: watched to the end");
		SendMessage("VideoMainosLopussa", true);
		StartCoroutine(Lataa());
	}
	
}
