using UnityEngine;
using static Rakentaja;

/// <summary>The company at camera x -40 and the library at x -80: the work views, the rooms and floors,
/// the top workers, double pay, and the studies.</summary>
public static partial class Skene {
	
	public static TyontekijaController tc;
	
	private static void Tyo() {
		GameObject tyopaikka = O("Tyopaikka", null, -40, 0);
		tc = O("TyoController").AddComponent<TyontekijaController>();
		tc.koulutustehtavat = new Koulutustehtavat[3];
		for (int i = 0; i < 3; i++) {
			tc.koulutustehtavat[i] = new Koulutustehtavat();
			tc.koulutustehtavat[i].nimi = new string[] { "Study", "Study hard", "Book marathon" }[i];
			tc.koulutustehtavat[i].hinta = new int[] { 1000, 5000, 20000 }[i];
			tc.koulutustehtavat[i].aika = new int[] { 600, 1800, 3600 }[i];
			tc.koulutustehtavat[i].exp = new int[] { 200, 1200, 3000 }[i];
			tc.koulutustehtavat[i].sprite = S("koulutus" + i);
		}
		
		GameObject myytavana = O("TyopaikkaMyytavana", tyopaikka, 0, 0);
		Nappi("perustayritys", myytavana, 0, -0.221f, "OstaTyopaikka");
		O("upgradeTyopaikkaa", tyopaikka, 0, 0.3f).AddComponent<LoopClamp>().siirto = new Vector3(0, 0.5f, 0);
		
		pc.tyoObject = O("TyoIkkuna", tyopaikka, 0, 0, false);
		pc.tyoNakymat = new GameObject[2];
		for (int i = 0; i < 2; i++)
			pc.tyoNakymat[i] = O("TyoNakyma" + i, pc.tyoObject, 0, 0, i == 0);
		pc.tyonapit = new GameObject[3];
		for (int i = 0; i < 3; i++)
			pc.tyonapit[i] = Nappi("TyoNappi" + i, pc.tyoObject, -1 + i, -3, "AloitaTyot", "" + i).gameObject;
		T("RefreshAikaTeksti", pc.tyoNakymat[0], 0, -2.5f);
		T("RefreshHintaTeksti", pc.tyoNakymat[0], 1, -2.5f);
		
		pc.huoneObject = O("HuoneIkkuna", tyopaikka, 0, 0, false);
		pc.huoneNakymat = new GameObject[6];
		for (int i = 0; i < pc.huoneNakymat.Length; i++)
			pc.huoneNakymat[i] = O("HuoneNakyma" + i, pc.huoneObject, 0, 0, false);
		
		pc.kerrosNakyma = O("KerrosNakyma", tyopaikka, 0, 0, false);
		T("KerrosVCTeksti", pc.kerrosNakyma, -0.8f, 0);
		T("KerrosCoinsTeksti", pc.kerrosNakyma, 0.8f, 0);
		
		pc.topWorkerObj = O("TopWorkers", tyopaikka, 0, 0, false);
		
		pc.sarasvuoMainObj = O("SarasvuoMain", tyopaikka, 1.5f, 1);
		K("SarasvuoKupla", pc.sarasvuoMainObj, 0, 0.5f, "kupla");
		pc.sarasvuoIkkunaObj = O("SarasvuoIkkuna", tyopaikka, 0, 0, false);
		pc.sarasvuoScript = O("Sarasvuo").AddComponent<SarasvuoScript>();
		
		GameObject kirjasto = O("Kirjasto", null, -80, 0);
		pc.kirjastoObject = O("KirjastoIkkuna", kirjasto, 0, 0, false);
		pc.kirjastoNakymat = new GameObject[2];
		for (int i = 0; i < 2; i++)
			pc.kirjastoNakymat[i] = O("KirjastoNakyma" + i, pc.kirjastoObject, 0, 0, i == 0);
		for (int i = 0; i < 4; i++)
			K("pongmerkki" + i, kirjasto, -1.5f + i, 1, "uusi");
	}
	
}
