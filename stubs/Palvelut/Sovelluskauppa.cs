// Stands in for the app store's in-app billing, on PeliController's object. Nothing can be paid
// here: OstaTavaraDM answers unpaid, gives no cards and frees the buttons with LopetaOsto. Only a
// test's own call (the static MerkitseMaksetuksi, which no scene command reaches) marks a product
// paid, for its next purchase in this scene: then the purchase is kept under "TehtyInAppOsto" until
// the game grants it, as the billing does, and OstaVC(nro) grants the cards.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Sovelluskauppa : MonoBehaviour {
	
	private static readonly string[] tuotteet = { "tyhja", "virtual_cards_50", "virtual_cards_180", "virtual_cards_500_2", "virtual_cards_1600", "virtual_cards_4000" };
	
	private static readonly HashSet<string> maksetut = new HashSet<string>();
	
	public static void MerkitseMaksetuksi(string sku) {
		maksetut.Add(sku);
	}
	
	void Awake() {
		maksetut.Clear();
	}
	
	void OstaTavaraDM(string sku) {
		if (!maksetut.Remove(sku)) {
			print("Store: " + sku + " was not paid");
			SendMessage("LopetaOsto");
			return;
		}
		print("Store: " + sku + " paid");
		PlayerPrefs.SetString("TehtyInAppOsto", sku);
		PlayerPrefs.Save();
		SendMessage("OstaVC", Array.IndexOf(tuotteet, sku));
		SendMessage("LopetaOsto");
	}
	
}
