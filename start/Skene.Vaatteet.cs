using UnityEngine;
using static Rakentaja;

/// <summary>The clothes: every item of each type with its name, picture and price, the outfits of the
/// professions, and the clothes store at camera x 40.</summary>
public static partial class Skene {
	
	/// <summary>The professions by number; 8 is the businessman, paid in cards.</summary>
	public static readonly string[] ammatit = { "Chef", "Doctor", "Police officer", "Firefighter", "Builder", "Artist", "Pilot",
		"Mechanic", "Businessman", "Farmer", "Scientist", "Musician", "Sailor", "Astronaut" };
	
	private static readonly string[] vaatetyypit = { "paita", "housut", "kengat", "hattu", "lasit", "parta", "hiukset" };
	private static readonly string[] vaatteidenNimet = { "Shirt", "Trousers", "Shoes", "Hat", "Glasses", "Beard", "Hair" };
	private static readonly int[] vaatteidenMaarat = { 97, 20, 30, 48, 10, 6, 8 };
	
	private static void Vaatteet() {
		PelaajaController pec = pcObj.GetComponent<PelaajaController>();
		pec.tyypit = new Vaatetyyppi[vaatetyypit.Length];
		for (int t = 0; t < vaatetyypit.Length; t++) {
			Vaatetyyppi tyyppi = new Vaatetyyppi();
			tyyppi.nimi = vaatetyypit[t];
			tyyppi.kappaleet = new Vaatekappale[vaatteidenMaarat[t]];
			for (int i = 0; i < tyyppi.kappaleet.Length; i++) {
				Vaatekappale v = new Vaatekappale();
				v.nimi = vaatteidenNimet[t] + " " + (i + 1);
				v.sprite = S(vaatetyypit[t] + i);
				v.hinta = i < 2 ? 0 : 100 * i;
				tyyppi.kappaleet[i] = v;
			}
			pec.tyypit[t] = tyyppi;
		}
		
		pec.ammattiAsut = new Ammattiasu[ammatit.Length];
		for (int i = 0; i < ammatit.Length; i++) {
			pec.ammattiAsut[i] = new Ammattiasu();
			pec.ammattiAsut[i].ammatti = ammatit[i];
			pec.ammattiAsut[i].koodi = "" + (10 + i) + "," + (i % 20) + "," + i + "," + (20 + i) + ",-1,-1," + (i % 8);
		}
		
		GameObject kauppa = O("Vaatekauppa", null, 40, 0);
		Ihmishahmo("VaateMalli", kauppa, 0, -1);
	}
	
}
