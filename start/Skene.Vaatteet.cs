using UnityEngine;
using static Rakentaja;

/// <summary>The clothes: every item of each type with its name, picture and price, the outfits of the
/// professions, and the clothes store at camera x 40.</summary>
public static partial class Skene {
	
	/// <summary>The professions by number; 8 is the businessman, paid in cards.</summary>
	public static readonly string[] ammatit = { "Chef", "Doctor", "Police officer", "Firefighter", "Builder", "Artist", "Pilot",
		"Mechanic", "Businessman", "Farmer", "Scientist", "Musician", "Sailor", "Astronaut" };
	
	/// <summary>The outfit of each profession (worn by men and women: no beard), with the item that hiring
	/// one unlocks.</summary>
	private static readonly string[] ammattiAsut = { "1,1,1,0,-1,-1,2", "2,2,2,10,-1,-1,3", "3,3,3,9,-1,-1,1", "4,4,4,40,-1,-1,4",
		"5,5,5,36,-1,-1,2", "6,6,6,-1,6,-1,6", "7,7,7,19,2,-1,3", "36,8,8,-1,-1,-1,1", "9,9,9,2,-1,-1,0", "10,10,10,43,-1,-1,4",
		"66,11,11,-1,1,-1,7", "30,12,12,-1,3,-1,5", "11,13,13,44,-1,-1,2", "12,14,14,46,-1,-1,0" };
	
	private static readonly string[] vaatetyypit = { "paita", "housut", "kengat", "hattu", "lasit", "parta", "hiukset" };
	private static readonly string[] vaatteidenNimet = { "Shirt", "Trousers", "Shoes", "Hat", "Glasses", "Beard", "Hair" };
	private static readonly int[] vaatteidenMaarat = { 97, 20, 30, 48, 10, 6, 8 };
	/// <summary>The beggar's first outfit: its items are his from the start.</summary>
	private static readonly int[] aloitusAsu = { 57, 17, 29, 0, -1, 1, 5 };
	/// <summary>Items not for sale besides the levels' (lvlUnlock): the hires' (men's and women's), the
	/// Christmas hat 35, the donation's shirt 95 and the Valentine's shirt 96.</summary>
	private static readonly string[] erikoiset = { "hattu 10 9 40 36 19 43 44 46 26 18 30 41 37 20 42 45 47 2 35", "paita 36 66 30 95 96" };
	/// <summary>The height of each type's arrows in the store.</summary>
	private static readonly float[] nuoltenY = { -0.8f, -1.5f, -2.2f, 0.9f, 0.4f, -0.2f, 1.4f };
	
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
				v.hinta = i < 2 || i == aloitusAsu[t] ? 0 : 100 * i;
				tyyppi.kappaleet[i] = v;
			}
			pec.tyypit[t] = tyyppi;
		}
		foreach (string rivi in erikoiset) {
			string[] osat = rivi.Split(' ');
			for (int i = 1; i < osat.Length; i++)
				pec.HaeVaate(osat[0], int.Parse(osat[i])).erikois = true;
		}
		foreach (LevelUnlock lu in pc.lvlUnlock)
			if (lu.vaatekappale != string.Empty)
				pec.HaeVaate(lu.vaatekappale, lu.vaateInd).erikois = true;
		
		pec.ammattiAsut = new Ammattiasu[ammatit.Length];
		for (int i = 0; i < ammatit.Length; i++) {
			pec.ammattiAsut[i] = new Ammattiasu();
			pec.ammattiAsut[i].ammatti = ammatit[i];
			pec.ammattiAsut[i].koodi = ammattiAsut[i];
		}
		
		GameObject kauppa = O("Vaatekauppa", null, 40, 0);
		Ihmishahmo("VaateMalli", kauppa, 0, -1);
		T("VaateNimi", kauppa, 0, 2.6f);
		T("VaateHinta", kauppa, 0, 2.1f);
		Nappi("OstaVaateNappi", kauppa, 0, -3.4f, "KysyVaatteenOsto");
		for (int t = 0; t < vaatetyypit.Length; t++) {
			Nappi("VaateEdellinen" + t, kauppa, -1.6f, nuoltenY[t], "VaihdaNVaate", "" + -(t + 1));
			Nappi("VaateSeuraava" + t, kauppa, 1.6f, nuoltenY[t], "VaihdaNVaate", "" + (t + 1));
		}
		Nappi("VaateTakaisin", kauppa, -2.2f, 4.2f, "LopetaVaatevaihto");
	}
	
}
