/*
 * Builds the street scene: six places with their backgrounds, walker lanes and camera points, the
 * beggar and his pet, seven walkers with their spawner, the money piles, the unlocks by level, the
 * floating text prefabs, the quests and the daily rewards. Per-place data comes from parallel
 * static arrays indexed by place. Katu fills pc and ends by calling Tehtavat and Palkinnot.
 */
using UnityEngine;
using static Rakentaja;

/// <summary>The street at camera x 0: the beggar and his pet, the walkers, the thrown coins, the money
/// piles, the places by level, the powerup balloon, the quests and the daily rewards.</summary>
public static partial class Skene {
	
	/// <summary>
	/// These three arrays run in parallel, one entry per place. The names set the count, so the
	/// other two need at least as many entries.
	/// </summary>
	private static readonly string[] paikkojenNimet = { "street corner", "motel", "bungalow", "mansion", "yacht", "private jet" };
	private static readonly float[] kaistojenAlku = { -1.0f, -0.9f, -1.1f, -1.0f, -0.8f, -0.9f };
	private static readonly Vector3[] kerjalaistenPaikat = { new Vector3(-1.08f, -2.2f, 0), new Vector3(-0.9f, -2.0f, 0),
		new Vector3(-1.2f, -2.1f, 0), new Vector3(-0.8f, -2.3f, 0), new Vector3(-1.0f, -1.8f, 0), new Vector3(-0.6f, -2.0f, 0) };
	
	/// <summary>The clothes items that the levels unlock: level, type, number.</summary>
	private static readonly object[,] tasoVaatteet = { { 2, "hattu", 40 }, { 4, "paita", 90 }, { 6, "lasit", 8 }, { 8, "kengat", 28 },
		{ 10, "hattu", 41 }, { 13, "paita", 91 }, { 15, "parta", 5 }, { 18, "housut", 19 }, { 20, "hattu", 42 }, { 23, "paita", 92 },
		{ 25, "lasit", 9 }, { 28, "kengat", 29 }, { 30, "hattu", 43 }, { 33, "paita", 93 }, { 35, "hattu", 44 }, { 40, "paita", 94 },
		{ 45, "hattu", 45 }, { 50, "paita", 95 }, { 55, "hattu", 46 } };
	
	private static void Katu() {
		GameObject katu = O("Katu");
		
		pc.paikka = new Paikat[paikkojenNimet.Length];
		for (int i = 0; i < pc.paikka.Length; i++) {
			Paikat p = new Paikat();
			p.nimi = paikkojenNimet[i];
			p.paikkaObj = O("Paikka" + i, katu, 0, 0, i == 0);
			K("PaikkaTausta" + i, p.paikkaObj, 0, 0, "paikka" + i);
			// Seven lanes in each place: rush hour has up to seven walkers, one to a lane.
			p.kavelevienY = new float[7];
			for (int l = 0; l < 7; l++)
				p.kavelevienY[l] = kaistojenAlku[i] - 0.3f * l;
			p.kerjalaisenPaikka = kerjalaistenPaikat[i];
			p.pikkuKuva = S("paikkaPieni" + i);
			// The camera point is 0.1 right of and 0.2 above the beggar's spot. At the street
			// corner (-1.08, -2.2) that gives (-0.98, -2.0).
			p.scKameraPaikka = new Vector2(p.kerjalaisenPaikka.x + 0.1f, p.kerjalaisenPaikka.y + 0.2f);
			p.scKameraSize = 1.5f;
			pc.paikka[i] = p;
		}
		
		// The beggar starts at the street corner, place 0.
		Ihminen kerjalainen = Ihmishahmo("Kerjalainen", katu, pc.paikka[0].kerjalaisenPaikka.x, pc.paikka[0].kerjalaisenPaikka.y);
		// The detector sits 0.3 above the beggar and holds the thrown-coin prefab.
		O("Bansku", kerjalainen.gameObject, 0, 0.3f).AddComponent<CoinDetector>().kolikko = Prefab(K("HeitettyKolikko", null, 0, 0, "kolikko").gameObject);
		SpriteRenderer elain = K("elainpaa", kerjalainen.gameObject, 0.6f, -0.3f);
		Lemmikki lemmikki = elain.gameObject.AddComponent<Lemmikki>();
		lemmikki.elainSpritet = Sarja("elain", 12);
		lemmikki.kokoKuvat = Sarja("elainKoko", 12);
		
		GameObject ihmiset = O("Ihmiset", katu);
		GameObject[] kavelijat = new GameObject[7];
		for (int i = 0; i < kavelijat.Length; i++)
			kavelijat[i] = Ihmishahmo("Ihminen" + i, ihmiset, 0, 100).gameObject;
		
		O("Kierratettavat", katu);
		GameObject spawnerObj = O("Spawner", katu);
		Spawner spawner = spawnerObj.AddComponent<Spawner>();
		spawner.kolikkoObject = Prefab(Heitettava("Kolikko"));
		spawner.kMaara = 10;
		SpawnIhmiset si = spawnerObj.AddComponent<SpawnIhmiset>();
		si.ihmiset = kavelijat;
		// This is the street corner's lane array itself, not a copy, so the spawner and
		// pc.paikka[0] share one array.
		si.positionsY = pc.paikka[0].kavelevienY;
		pc.heittoKolikko = Prefab(Heitettava("HeittoKolikko"));
		
		// The collider on the money cart is what lets it be pressed.
		SpriteRenderer kiesi = K("Rahakiesi", katu, -5, -2.5f, "rahakiesi");
		kiesi.gameObject.AddComponent<BoxCollider2D>();
		kiesi.gameObject.AddComponent<Rahakiesi>();
		
		SpriteRenderer pallo = K("powerup", katu, 0, 6, "powerup");
		pallo.gameObject.AddComponent<BoxCollider2D>();
		pallo.gameObject.AddComponent<PowerupControl>();
		
		O("Kolikkoanim", katu).AddComponent<ParticleSystem>();
		GameObject anim2 = O("Kolikkoanim2", katu);
		anim2.AddComponent<ParticleSystem>();
		anim2.AddComponent<MeshRenderer>();
		O("Ilotulitukset", katu, 0, 2).AddComponent<ParticleSystem>();
		
		pc.rahapinot = new FaderV2[5];
		for (int i = 0; i < pc.rahapinot.Length; i++) {
			// The piles stand 0.1 apart from x -0.4 to 0.0 beside the beggar. An alpha of 0 hides
			// them until a FaderV2 brings them in.
			SpriteRenderer pino = K("Rahapino" + i, kerjalainen.gameObject, -0.4f + 0.1f * i, -0.2f, "rahapino" + i);
			pino.color = new Color(1, 1, 1, 0);
			pc.rahapinot[i] = pino.gameObject.AddComponent<FaderV2>();
		}
		
		pc.yoObjt = new GameObject[] { O("Yovalot", katu, 0, 0, false) };
		pc.yoSiivu = Prefab(K("YoSiivu", null, 0, 0, "yosiivu").gameObject);
		
		// There are 56 entries so that index 55, the highest level in tasoVaatteet, fits. Levels
		// with no row keep an empty LevelUnlock.
		pc.lvlUnlock = new LevelUnlock[56];
		for (int i = 0; i < pc.lvlUnlock.Length; i++)
			pc.lvlUnlock[i] = new LevelUnlock();
		for (int i = 0; i < tasoVaatteet.GetLength(0); i++) {
			// Each level is unboxed from object, so the first column must hold int. If a level
			// appeared twice, the later row would overwrite the earlier.
			LevelUnlock u = pc.lvlUnlock[(int)tasoVaatteet[i, 0]];
			u.vaatekappale = (string)tasoVaatteet[i, 1];
			u.vaateInd = (int)tasoVaatteet[i, 2];
		}
		
		// The floating texts: 0 coins ("+N"), 1 big ("x2"), 2 a prize, 3 a countdown. Each rises, fades
		// and is gone.
		pc.spawnTekstit = new GameObject[4];
		for (int i = 0; i < pc.spawnTekstit.Length; i++) {
			LoopClamp nousu = T("SpawnTeksti" + i, null).gameObject.AddComponent<LoopClamp>();
			// The countdown text (3) stays in place while the others rise 0.8. The coin text lasts
			// 1 second and the others 1.5.
			nousu.siirto = new Vector3(0, i == 3 ? 0 : 0.8f, 0);
			nousu.aika = i == 0 ? 1f : 1.5f;
			nousu.alfa2 = 0;
			nousu.kaynnistaHeti = true;
			nousu.tuhoaLopussa = true;
			pc.spawnTekstit[i] = Prefab(nousu.gameObject);
		}
		
		Tehtavat(katu);
		Palkinnot();
	}
	
	/// <summary>Something a walker throws, or a coin of the Mighty Toss.</summary>
	private static GameObject Heitettava(string nimi) {
		// Every call builds a fresh object carrying all three sprites, so Seteli can show a coin,
		// a sack or a note. Both callers turn the result into a prefab.
		SpriteRenderer sr = K(nimi, null, 0, 0, "kolikko");
		sr.gameObject.AddComponent<BoxCollider2D>();
		Seteli s = sr.gameObject.AddComponent<Seteli>();
		s.kolikkoSprite = S("kolikko");
		s.sakkiSprite = S("rahasakki");
		s.seteliSprite = S("seteli");
		return sr.gameObject;
	}
	
	/// <summary>The quest light, the quest's model and window, its meter and its reward.</summary>
	private static void Tehtavat(GameObject katu) {
		SpriteRenderer valo = K("Taskvalo", katu, 1.6f, 0.5f, "taskvalo");
		valo.gameObject.AddComponent<BoxCollider2D>();
		// The light's collider lets a press send TaskObjPainettu.
		valo.gameObject.AddComponent<OnMouse>().viesti = "TaskObjPainettu";
		
		GameObject grafiikat = O("TaskGrafiikat", kameraGui, 0, 0);
		// Yes answers with "2" and No with "1".
		Nappi("TaskKylla", grafiikat, -0.7f, -1.9f, "AsetaTaskVastaus", "2");
		Nappi("TaskEi", grafiikat, 0.7f, -1.9f, "AsetaTaskVastaus", "1");
		Ihmishahmo("TaskMalli", kameraGui, 0, 0.5f);
		
		GameObject mittari = O("TaskMittariObj", kameraGui, 1.6f, 3.4f);
		GameObject palkki = O("TaskMittari", mittari);
		palkki.AddComponent<StatsBar>().tayte = K("TaskMittariSisus", palkki, 0, 0, "taskmittari").transform;
		K("TaskMittariTausta", mittari, 0, 0, "taskmittaritausta");
		
		pc.taskPalkintoUI = O("TaskPalkintoUI", kameraGui, 0, 0, false);
		T("TaskPalkintoTeksti", pc.taskPalkintoUI, 0, 0.3f);
		K("TaskValuuttaKuva", pc.taskPalkintoUI, 0.8f, 0.3f);
		Nappi("TaskPalkintoNappi", pc.taskPalkintoUI, 0, -1, "OtaTaskPalkinto");
		
		// The quests by kind: 0 throws, 1 coins collected, 2 a scratch-card win, 3 a pong win, 4 the
		// worker's task that AlustaTaskit draws (and names), 5 coins made. AlustaTaskit sets the goals of
		// 0, 1 and 5 and every question; the model of each wears its outfit.
		string[] nimet = { "Throw coins", "Collect coins", "Win at the scratch card", "Beat the boy at pong", "Services", "Make coins" };
		// Each goal pairs with the quest of the same index; for example, Make coins ends at 3200.
		int[] paadyt = { 300, 900, 1, 1, 3, 3200 };
		// Each outfit is a string of seven comma-separated values, kept as the quest's vKoodi.
		string[] asut = { "80,4,4,33,-1,4,3", "20,2,5,-1,0,-1,2", "40,7,9,-1,-1,-1,6", "50,10,12,28,-1,-1,7", "9,9,9,-1,2,-1,0",
			"60,15,20,22,5,3,1" };
		pc.task = new Taskit[6];
		for (int i = 0; i < pc.task.Length; i++) {
			pc.task[i] = new Taskit();
			pc.task[i].nimi = nimet[i];
			pc.task[i].paaty = paadyt[i];
			pc.task[i].vKoodi = asut[i];
		}
	}
	
	/// <summary>The box of daily rewards: five days and the day after.</summary>
	private static void Palkinnot() {
		GameObject laatikko = O("DailyRewards", kameraGui, 0, 0);
		laatikko.AddComponent<BoxCollider2D>();
		laatikko.AddComponent<OnMouse>().viesti = "DailyRewards";
		for (int i = 0; i < 6; i++) {
			// The six slots sit 0.8 apart from x -2 to 2, and each reward floats 0.5 above its
			// box.
			SpriteRenderer palkinto = K("palkinto" + i, laatikko, -2f + 0.8f * i, 0.5f, "palkinto" + i);
			palkinto.gameObject.AddComponent<LoopClamp>().siirto = new Vector3(0, 0.5f, 0);
			SpriteAnimaatio boksi = K("rewardboksi" + i, laatikko, -2f + 0.8f * i, 0, "rewardboksi0").gameObject.AddComponent<SpriteAnimaatio>();
			boksi.spritet = Sarja("rewardboksi", 2);
			// The box animation does not play from the start.
			boksi.aloitaAlussa = false;
		}
		K("rewardsnuoli", laatikko, 0, -0.6f, "rewardsnuoli");
		T("RewardsNPaiva", laatikko, 0, 1.2f);
		GameObject teksti = T("dailyrewardsteksti", laatikko, 0, -1.2f, "Tap the box!").gameObject;
		LoopClamp lc = teksti.AddComponent<LoopClamp>();
		// The hint's alpha loops down to 0.3 and back over 0.5 seconds.
		lc.alfa1 = 0.3f;
		lc.palaaItse = true;
		lc.aika = 0.5f;
	}
	
}
