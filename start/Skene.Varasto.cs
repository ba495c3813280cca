using UnityEngine;
using static Rakentaja;

/// <summary>The garage at camera (40, -40): its five categories of decoration, the preview and the car
/// window, and a stranger's garage in BegChat.</summary>
public static partial class Skene {
	
	private static void Varasto() {
		GameObject alue = O("VarastoAlue", null, 40, -40);
		VarastoControl v = O("Varasto").AddComponent<VarastoControl>();
		v.pc = pc;
		pc.varasto = v;
		string[] kategoriat = { "Car", "Floor", "Poster", "Furniture", "Wallpaper" };
		v.kategoriat = new Sisustukset[kategoriat.Length];
		for (int k = 0; k < kategoriat.Length; k++) {
			Sisustukset s = new Sisustukset();
			s.nimi = kategoriat[k];
			s.valinnat = new VarastoSisustus[k == 0 ? 9 : 6];
			for (int i = 0; i < s.valinnat.Length; i++) {
				VarastoSisustus vs = new VarastoSisustus();
				vs.nimi = kategoriat[k] + " " + (i + 1);
				vs.desc = "A fine " + kategoriat[k].ToLower();
				vs.hinta = i == 0 ? 0 : (i % 2 == 0 ? 1000 * i * i * (k + 1) : 5 * i);
				vs.kuva = S("sisustus" + k + "_" + i);
				vs.avattu = i == 0;
				vs.ymparistolevel = i >= 4 ? i - 2 : 0;
				s.valinnat[i] = vs;
			}
			s.kohde = K("Sisustus" + k, alue, -2 + k, 2);
			v.kategoriat[k] = s;
		}
		v.decorateValintaKuva = K("DecorateKuva", alue, 0, 1);
		v.decorateValintaTeksti = T("DecorateNimi", alue, 0, 0.5f);
		v.decorateValintaDescription = T("DecorateDescription", alue, 0, 0);
		v.decorateValintaLocked = T("DecorateLocked", alue, 0, -0.5f);
		v.decorateValintaHinta = T("DecorateHinta", alue, 0, -1);
		v.decorateHintaKuva = K("DecorateHintaKuva", alue, 0.8f, -1);
		v.lukkoObj = O("DecorateLukko", alue, 0, 0, false);
		v.buynappi = Nappi("DecorateOsta", alue, -0.8f, -2, "OstaVarastoTavara").gameObject;
		v.vaihtoNappi = Nappi("DecorateVaihda", alue, 0.8f, -2, "VaihdaVarastoTavara").gameObject;
		v.autoGoBc = Nappi("AutoGo", alue, 0, -3, "AloitaAutoAnimaatio").GetComponent<BoxCollider2D>();
		v.tuplaklikkiObj = O("Tuplaklikki", kameraGui, 2.4f, 0.6f, false);
		Ihmishahmo("VarastoMalli", alue, -1, -1);
		v.strangerMalliObj = Ihmishahmo("StrangerMalli", alue, 1, -1).gameObject;
		v.strangerMalliObj.SetActive(false);
		v.begChatObjt = O("VarastoBegChat", alue, 0, 0, false);
		
		pc.tarkasteluIkkunaUI = O("TarkasteluIkkuna", alue, 0, 0, false);
		pc.decoratePreviewObj = O("DecoratePreview", alue, 0, 0, false);
		pc.varastoPoistuObj = Nappi("VarastoPoistu", alue, -2, 4, "PoistuVarastosta").gameObject;
		pc.varastoAloitaTarkasteluObj = Nappi("VarastoTarkastele", alue, 2, 4, "AvaaTarkasteluIkkuna", "true").gameObject;
		pc.varastoAutoIkkunaObj = O("AutoIkkuna", alue, 0, 0, false);
		T("AutoAika", pc.varastoAutoIkkunaObj, 0, 1);
		T("AutoNimi", pc.varastoAutoIkkunaObj, 0, 0.5f);
		K("AutoIkkunaKuva", pc.varastoAutoIkkunaObj, 0, 0);
		T("AutoHuippunopeus", pc.varastoAutoIkkunaObj, 0, -0.5f);
		pc.ajeluPrefab = Prefab(O("Ajelu"));
	}
	
}
