/*
 * Builds the garage area at (40, -40) and its VarastoControl v, which pc and v then reference in
 * both directions. For each of the five categories, it turns the three tables below into
 * VarastoSisustus choices plus a sprite that shows the chosen one. It then adds the figures, the
 * BegChat overlay with its gift, the decorate window, the car window and the ride prefab.
 */
using UnityEngine;
using static Rakentaja;

/// <summary>The garage at camera (40, -40): its five categories of decoration, the preview and the car
/// window, a stranger's garage in BegChat, and the car ride's prefab.</summary>
public static partial class Skene {
	
	/// <summary>Each category's choices: name, price (up to 2000 in cards, above it in coins) and the
	/// place level it needs (2 and up lock it until then).</summary>
	private static readonly string[][] sisustusNimet = {
		new string[] { "Rusty Hatchback", "Family Sedan", "Pickup Truck", "Muscle Car", "Sports Coupe", "Limousine", "Racing Car", "Supercar", "Hypercar" },
		new string[] { "Concrete floor", "Wooden floor", "Checkered tiles", "Rubber mat", "Marble floor", "Golden tiles" },
		new string[] { "No poster", "Band poster", "Movie poster", "Car poster", "Signed poster", "Gallery painting" },
		new string[] { "Old box", "Workbench", "Sofa", "Arcade machine", "Jukebox", "Bar counter" },
		new string[] { "Motel wallpaper", "Bungalow wallpaper", "Mansion wallpaper", "Brick wall", "Wallpaper", "Gold wallpaper" },
	};
	/// <summary>
	/// Choice 0 of each category costs 0 and starts unlocked, since avattu is i == 0. Rows mix card
	/// and coin prices: car 2 at 25 is paid in cards, car 1 at 40000 in coins.
	/// </summary>
	private static readonly int[][] sisustusHinnat = {
		new int[] { 0, 40000, 25, 750000, 60, 8000000, 150, 120000000, 400 },
		new int[] { 0, 5000, 10, 300000, 40, 5000000 },
		new int[] { 0, 3000, 5, 200000, 30, 4000000 },
		new int[] { 0, 8000, 15, 500000, 50, 6000000 },
		new int[] { 0, 0, 0, 100000, 20, 3000000 },
	};
	/// <summary>
	/// The tables run in parallel by [category][choice], and each choice reads all three at the
	/// same k and i. Every row here and in sisustusHinnat must therefore be at least as long as its
	/// row in sisustusNimet, or building throws. The wallpaper row's first three ask for place
	/// levels 1, 2, 3.
	/// </summary>
	private static readonly int[][] sisustusLevelit = {
		new int[] { 0, 1, 1, 2, 2, 3, 3, 4, 5 },
		new int[] { 0, 1, 1, 2, 3, 4 },
		new int[] { 0, 1, 1, 2, 3, 4 },
		new int[] { 0, 1, 1, 2, 3, 5 },
		new int[] { 1, 2, 3, 1, 2, 4 },
	};
	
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
			s.valinnat = new VarastoSisustus[sisustusNimet[k].Length];
			for (int i = 0; i < s.valinnat.Length; i++) {
				VarastoSisustus vs = new VarastoSisustus();
				vs.nimi = sisustusNimet[k][i];
				vs.desc = k == 0 ? "Take it for a ride\nto earn exp" : "Makes your garage\nlook cooler";
				vs.hinta = sisustusHinnat[k][i];
				// Sprite names join category and choice, so k = 1, i = 3 gives sisustus1_3.
				vs.kuva = S("sisustus" + k + "_" + i);
				vs.avattu = i == 0;
				vs.ymparistolevel = sisustusLevelit[k][i];
				s.valinnat[i] = vs;
			}
			// The car is the button that opens the car window.
			s.kohde = k == 0 ? (SpriteRenderer)Nappi("VarastoAuto", alue, 1, -2, "AvaaAutoIkkuna", "true").GetComponent(typeof(SpriteRenderer))
				: K("Sisustus" + k, alue, -2 + k, 2);
			v.kategoriat[k] = s;
		}
		Ihmishahmo("VarastoMalli", alue, -1, -1);
		// The stranger's figure starts inactive, as does the BegChat overlay built next.
		v.strangerMalliObj = Ihmishahmo("StrangerMalli", alue, 0, -1).gameObject;
		v.strangerMalliObj.SetActive(false);
		v.begChatObjt = O("VarastoBegChat", alue, 0, 0, false);
		SpriteRenderer lahja = K("VRGiftVarasto", v.begChatObjt, 2, 3.5f);
		// The gift is tinted to 60% grey and given a collider, so OnMouseGift can take its clicks.
		lahja.color = new Color(0.6f, 0.6f, 0.6f, 1);
		lahja.gameObject.AddComponent<BoxCollider2D>();
		lahja.gameObject.AddComponent<OnMouseGift>();
		Nappi("VarastoBegChatLopeta", v.begChatObjt, -2, 4, "LopetaPongLineVarmistus");
		// Tuplaklikki hangs under kameraGui, not under the garage area.
		v.tuplaklikkiObj = O("Tuplaklikki", kameraGui, 2.4f, 0.6f, false);
		pc.varastoPoistuObj = Nappi("VarastoPoistu", alue, -2, 4, "PoistuVarastosta").gameObject;
		pc.varastoAloitaTarkasteluObj = Nappi("VarastoTarkastele", alue, 2, 4, "AvaaTarkasteluIkkuna", "true").gameObject;
		
		// The chained assignment keeps the window both on pc and in ui for the texts below.
		GameObject ui = pc.tarkasteluIkkunaUI = O("TarkasteluIkkuna", alue, 0, 0, false);
		pc.decoratePreviewObj = O("DecoratePreview", alue, 0, 2, false);
		v.decorateValintaKuva = K("DecorateKuva", ui, 0, 1);
		v.decorateValintaTeksti = T("DecorateNimi", ui, 0, 0.5f);
		v.decorateValintaDescription = T("DecorateDescription", ui, 0, 0);
		v.decorateValintaLocked = T("DecorateLocked", ui, 0, -0.5f);
		v.decorateValintaHinta = T("DecorateHinta", ui, 0, -1);
		v.decorateHintaKuva = K("DecorateHintaKuva", ui, 0.8f, -1);
		v.lukkoObj = O("DecorateLukko", ui, 0, 1, false);
		v.buynappi = Nappi("DecorateOsta", ui, -0.8f, -2, "OstaVarastoTavara").gameObject;
		v.vaihtoNappi = Nappi("DecorateVaihda", ui, 0.8f, -2, "VaihdaVarastoTavara").gameObject;
		// Previous and next differ only by the argument false or true. The category buttons pass k
		// as text, 0 to 4, placed at x -2 to 2.
		Nappi("DecorateEdellinen", ui, -2, 1, "VaihdatarkasteltavaTavara", "false");
		Nappi("DecorateSeuraava", ui, 2, 1, "VaihdatarkasteltavaTavara", "true");
		for (int k = 0; k < kategoriat.Length; k++)
			Nappi("DecorateKategoria" + k, ui, -2 + k, 3, "VaihdaVarastoKategoria", k.ToString());
		Nappi("DecorateSulje", ui, 2, -3, "AvaaTarkasteluIkkuna", "false");
		
		GameObject auto = pc.varastoAutoIkkunaObj = O("AutoIkkuna", alue, 0, 0, false);
		T("AutoAika", auto, 0, 1);
		T("AutoNimi", auto, 0, 0.5f);
		K("AutoIkkunaKuva", auto, 0, 0);
		T("AutoHuippunopeus", auto, 0, -0.5f);
		v.autoGoBc = (BoxCollider2D)Nappi("AutoGo", auto, 0, -1.5f, "AloitaAutoAnimaatio").GetComponent(typeof(BoxCollider2D));
		Nappi("AutoSulje", auto, 2, 2, "AvaaAutoIkkuna", "false");
		
		// The ride is built as an ordinary object with its road and car as children, and then
		// handed to Prefab.
		GameObject ajelu = O("Ajelu");
		AutoSceneManager asm = ajelu.AddComponent<AutoSceneManager>();
		asm.tie = O("AjeluTie", ajelu, 0, -2).transform;
		asm.auto = K("AjeluAuto", ajelu, 0, -1.5f);
		pc.ajeluPrefab = Prefab(ajelu);
		
		// The reset's receiver of PoistaKaikkiTiedot sits on PeliController's object.
		pcObj.AddComponent<TietojenNollaus>();
	}
	
}
