/*
 * Handles the coin economy, player levels and shop screens of the game controller. Each coin that
 * arrives calls KolikkoPerilla, which raises the counters and the slices balance, shows a floating
 * "+n" and passes a tiered share of the value to LisaaExp. LisaaExp calls TarkastaLevelUp, which
 * levels up as many times as the exp allows, pays one note per level and marks all four shop views
 * stale through kauppaPaivitetty. AlustaKauppaObjektit must run before any shop view is shown,
 * because PaivitaKauppa indexes the locked-overlay lists it fills. Opening a view rebuilds its
 * labels and lock overlays only when its stale flag is 0.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class PeliController : MonoBehaviour {

/// <summary>
/// During tutorial step 1, the arrow fades out after the fourth coin (edellinenMaara is still 3
/// here), and the step advances once more than 8 coins have arrived.
/// </summary>
public virtual void KolikkoPerilla() {
	
	if(tutorial == 1)
	{
		if(edellinenMaara == 3) // tutoriaaliseteli
			tutNuoli.AloitaFadeOut();
		
		if(edellinenMaara > 8)
			SeuraavaVaihde();
	}
	
	int saatuHeitto = 0;
	TarkistaKerroin();
	TarkistaRahapino();

	edellinenMaara ++;
	edellinenPinoMaara ++;
	kolikoitaHeitetty ++;
	
	
	// Exact equality makes each achievement fire only on the throw that reaches that count.
	if(kolikoitaHeitetty == 250000)
		AsetaAchievement(10);
	else if(kolikoitaHeitetty == 50000)
		AsetaAchievement(9);
	else if(kolikoitaHeitetty == 10000)
		AsetaAchievement(8);
	else if(kolikoitaHeitetty == 1000)
		AsetaAchievement(7);
	
	
	
	// The coin's value is the coin multiplier times the prestige multiplier, for example 3 * 2 =
	// 6.
	saatuHeitto = kolikkoKerroin * prestigeHeittoKerroin;
	saadutKolikot += saatuHeitto;
	slices += saatuHeitto;

	// Capping at two billion keeps slices below int.MaxValue (2,147,483,647) as long as a single
	// throw adds less than about 147 million.
	if(slices > 2000000000) // kahden miljardin yli ei rupea
		slices = 2000000000; // 2 miljardi
	
	PaivitaTekstit();

	// Only one timer coroutine runs at a time. Further coins in the two-second window reset its
	// time instead of starting another.
	if(!juuriHeitetty)
		StartCoroutine(AloitaJuuriHeitetty());
	else
		PidennaJuuriHeitetty();
	
	
	if(nTask == 0){
			TaskPiste();
	}
	
	
	// xEro is how far the current location's beggar spot lies from location 0's, so the popup
	// follows the beggar. The popup y lands between -0.8 and -0.25.
	Vector3 kerjuPaikka = paikka[ymparistolevel].kerjalaisenPaikka;
	float xEro = kerjuPaikka.x - paikka[0].kerjalaisenPaikka.x;
	
	SpawnTeksti( "+" + (kolikkoKerroin * prestigeHeittoKerroin), new Vector3(UnityEngine.Random.Range(-1.58f, -0.58f) + xEro, UnityEngine.Random.Range(-1.45f, -2f) + 1.2f, -1) );
	

	// ekat 5 kolikkoa neutraalia expiä
	if(saatuHeitto <= 5)
		LisaaExp(saatuHeitto);
	
	// 6 - 18 -> *80%
	else if(saatuHeitto <= 18)
		LisaaExp((int)(saatuHeitto - saatuHeitto*0.2f));
	
	// 19 - 30 -> *75%
	else if(saatuHeitto <= 30)
		LisaaExp((int)(saatuHeitto - saatuHeitto*0.25f));

	// 31 - 50 -> *66%
	else if(saatuHeitto <= 50)
		LisaaExp((int)(saatuHeitto - saatuHeitto*0.3333f));
		
	// 51 - 100 -> *60%
	else if(saatuHeitto <= 100)
		LisaaExp((int)(saatuHeitto - saatuHeitto*0.4f));

	else
		LisaaExp((int)(saatuHeitto - saatuHeitto*0.5f));
	
	SoitaAani(11);
}


/// <summary>
/// Keeps juuriHeitetty true until juuriHeitettyAika, which starts at 2 seconds, has counted down by
/// frame time. WaitForSeconds(0) resumes about one frame later, so the count is lowered once per
/// frame.
/// </summary>
public virtual IEnumerator AloitaJuuriHeitetty() {
	juuriHeitettyAika = 2;
	juuriHeitetty = true;
	
	while(juuriHeitettyAika > 0)
	{
		juuriHeitettyAika -= Time.deltaTime;
		yield return new WaitForSeconds(0);
	}
	
	juuriHeitetty = false;
}

public virtual void PidennaJuuriHeitetty() {
	juuriHeitettyAika = 2;
}



/// <summary>
/// When edellinenTarkastusMaara has changed since the last call, the two counts are synced and the
/// top coin's end delay is set to 0. When nothing changed, the delay goes back to 0.5 s.
/// </summary>
public virtual void TarkastaOnkoHeitetty()
{
	
	if(edellinenTarkastusMaara != tarkastusMaara)
	{
		tarkastusMaara = edellinenTarkastusMaara;
		ylaKolikko.delayPaadyssa = 0; // poistaa animaation viiveen toimimasta sen tilassa loopissa/uuden seteliheiton ajan
	}
	else
		ylaKolikko.delayPaadyssa = 0.5f;
	
}

/// <summary>
/// This overload uses tNro 1, so it shows no popup and gives no exp. TarkastaLevelUp uses it to pay
/// one note per level.
/// </summary>
public virtual void LisaaSeteli(int maara) {
	LisaaSeteli(maara, Vector3.zero, 1);
}

public virtual void LisaaSeteli(int maara, Vector3 koord, int tNro) {
	
	setelit += maara;
	
	PaivitaTekstit();
	
	// Only tNro 2 shows a "+n" text at koord, and it gives 50 exp once tutorial is past 49.
	if(tNro == 2) // VC vain tällä hetkellä
		{
			SpawnTeksti("+" + maara, koord, 0);
			
			if(tutorial > 49)
				LisaaExp(50);
		}
	
	// Every call, whatever tNro is, plays sound 12 and restarts the animation on the object named
	// "ylaSeteli".
	SoitaAani(12);
	((SpriteAnimaatio)GameObject.Find ("ylaSeteli").GetComponent(typeof(SpriteAnimaatio))).Kaynnista();
}

/// <summary>
/// Creates kpl copies of heittoKolikko at paikka. A VC item always has value 1 and a force range of
/// ±15. Any other item takes its value from sIhmiset.ArvoHeitonArvo() and a range of ±50. Zero or a
/// negative kpl creates nothing.
/// </summary>
public virtual void SpawnaaRahaa(int kpl, Vector3 paikka, bool onkoVC) {
	
	for(int i = 0; i < kpl; i ++)
	{
		int heitonArvo = 1;
		float minVoima = -15;
		float maxVoima = 15;
		
		if(!onkoVC)
		{
			heitonArvo = sIhmiset.ArvoHeitonArvo();
			minVoima = -50;
			maxVoima = 50;
		}
		
		GameObject tempKolikko = Instantiate(heittoKolikko, paikka, transform.rotation);
		((Seteli)tempKolikko.GetComponent(typeof(Seteli))).Alusta(heitonArvo, onkoVC, false, minVoima, maxVoima);
	}
}

public virtual void LisaaExp(int maara) {
	// Negative amounts become 0. The 140 million ceiling keeps exp + maara within int range, since
	// 2,000,000,000 + 140,000,000 = 2,140,000,000.
	maara = Mathf.Clamp(maara, 0, 140000000);
	
	exp += maara;
	
	// expBoost adds the same amount a second time, doubling the gain, no further than the cap.
	if(expBoost)
		exp += Mathf.Min(maara, 2000000000 - exp);
	
	if(exp > 2000000000)
		exp = 2000000000;
	
	TarkastaLevelUp();
}

/// <summary>
/// aiempienExpSumma is the exp needed to reach the current level. Progress within the level is exp
/// minus that sum, and a level is gained once it reaches expTaulukko[level]. Levels stop at 55, so
/// expTaulukko needs an entry at index 55.
/// </summary>
public virtual void TarkastaLevelUp() {
	
	// A sum of 0 above level 1 means it was never computed, for example right after loading, so it
	// is rebuilt before comparing.
	if(aiempienExpSumma == 0 && level != 1)
		LaskeAiempienExpSumma();
	
	// The test "> expTaulukko[level]-1" is the same as ">=". With a progress of 100 and a table
	// entry of 100, the level goes up.
	if(exp - aiempienExpSumma > expTaulukko[level]-1 && level < 55)
	{
		level ++;
		((TextMesh)GameObject.Find("LevelTeksti").GetComponent(typeof(TextMesh))).text = "" + level;
		
		GameObject ilotulitus = GameObject.Find("Ilotulitukset");
		Vector3 ilotulitusPaikka = ilotulitus.transform.position;
		ilotulitusPaikka.x = cc.HaeKameranPaikkaX() + UnityEngine.Random.Range(-2.0f, 2.0f);
		ilotulitus.transform.position = ilotulitusPaikka;
		((ParticleSystem)ilotulitus.GetComponent(typeof(ParticleSystem))).Play();
		
		LisaaSeteli(1); // 1 seteli per level
		
		StartCoroutine(tc.OmaLevelViesti(level));
		
		// The sum must be rebuilt before the recursive call below, or the next comparison would
		// use the old level's base.
		LaskeAiempienExpSumma();
		
		// Päivitetään kaupat nimen/kuvan vaihtuessa
		kauppaPaivitetty[0] = 0;
		// Setting every flag to 0 makes each view rebuild its labels the next time
		// AvaaKauppaNakyma opens it, because level-locked items may now be open.
		kauppaPaivitetty[1] = 0;
		kauppaPaivitetty[2] = 0;
		kauppaPaivitetty[3] = 0;
		
		
		// An unlock popup appears only when the clothing item was not already open, so replaying a
		// level gives no duplicate window.
		if(lvlUnlock[level].vaatekappale != string.Empty)
		{
			
			string tyyppi = lvlUnlock[level].vaatekappale;
			int ind = lvlUnlock[level].vaateInd;
			
			string nimi = pec.HaeVaatteenNimi(tyyppi, ind);
			Sprite sp = pec.HaeVaatteenSprite(tyyppi, ind);
			
			if(!pec.OnkoVaatettaAvattu(tyyppi, ind))
			{
				pec.AvaaVaate(tyyppi, ind);
				
				AvaaIkkuna("You unlocked\n" + nimi + "!", sp);
			}
			
		}
		
		
		if(level == 10)
			StartCoroutine( AsetaAchievementKunYhdistetty(30) );
		else if(level == 25)
			StartCoroutine( AsetaAchievementKunYhdistetty(31) );
		else if(level == 40)
			StartCoroutine( AsetaAchievementKunYhdistetty(32) );
		else if(level == 50)
			StartCoroutine( AsetaAchievementKunYhdistetty(36) );
		
		// The imperium lock window is refreshed only on the exact level it requires.
		if(level == imperium.HaeVaadittavaLevel())
			imperium.PaivitaLukittuIkkuna();
		
		
		// Recursing handles large exp gains that cross several levels in one call. It stops when
		// progress is below the next entry or the level is 55.
		TarkastaLevelUp();
	}
	
	
	int maxDiff =  expTaulukko[level];
	int diff = ( exp - aiempienExpSumma );
	// The bar fraction is progress over the level's entry, for example 250/1000 = 0.25.
	float pituus = (1f * (diff)/maxDiff);
	
	if(level == 55) // palkkien "reset kohta"
		pituus = 1;
	
	LevelBar.AsetaPituus(pituus);
	expMaaraText.text = "" + MuotoileRaha(diff);
}

/// <summary>
/// Does nothing while the camera is at x = -120 or another window is open. Otherwise it shows the
/// total exp at level 55, or progress over the level's requirement.
/// </summary>
public virtual void LevelTarkastelu() {
	
	if(cc.HaeKameranPaikkaX() == -120 || ikkunaAuki)
		return;
	
	int maxDiff =  expTaulukko[level];
	int diff = ( exp - aiempienExpSumma );
	
	if(level == 55)
		AvaaIkkuna("You're at\nMax level!\n\nTotal exp gained:\n" + MuotoileRaha(exp));
	else
		AvaaIkkuna("Level Progress:\n" + MuotoileRaha(diff) + "/" + MuotoileRaha(maxDiff) );
}

/// <summary>
/// Adds the table entries for every level below the current one. At level 3 this is expTaulukko[0]
/// + [1] + [2]. At level 0 it stays 0.
/// </summary>
public virtual void LaskeAiempienExpSumma() {
	aiempienExpSumma = 0;
	
	for(int i = 0; i < level; i++)
		aiempienExpSumma += expTaulukko[i];
}

public virtual void LisaaPalkka(float minuuttiLisa) {
	palkatMin += minuuttiLisa;
}

/// <summary>
/// Removing is clamped to 0..100,000,000 so the per-minute wage can't go negative. Adding has no
/// clamp.
/// </summary>
public virtual void PoistaPalkka(float minuuttiLisa) {
	palkatMin -= minuuttiLisa;
	
	palkatMin = Mathf.Clamp(palkatMin, 0, 100000000);
}

/// <summary>
/// Fires only when powerUpAika is zero or less. It then grants cMaaraPowerUp slices and sets the
/// timer to the sprite count of cpmUpgrades[4] minus one, for example 6 sprites gives 5.
/// </summary>
public virtual void PowerUp() {
	
	float powUpAI = cpmUpgrades[4].spritet.Length - 1;
	
	if(powerUpAika <= 0)
	{
		LisaaSiivu( cMaaraPowerUp, new Vector3(0, 0, 0) );
		
		powerUpAika = (int)powUpAI;
	}
	
}

/// <summary>
/// Toggles the shop: closes it if it is active in the hierarchy and opens it otherwise.
/// </summary>
public virtual void AvaaKauppa() {
	if( kauppaObject.activeInHierarchy )
		AvaaKauppa(false);
	else
		AvaaKauppa(true);
}

public virtual void AvaaKauppa(bool avaa) {
	// Before tutorial step 3 the shop stays closed. At step 3, opening or closing it advances the
	// tutorial.
	if(tutorial < 3 ) {
			AvaaIkkuna("Complete the tutorial first!"); // ei oikeutta kauppaan, aiheuttaa buginomaisen värinän kameraan
			return;
	} else {
	
	if(tutorial == 3){
		SeuraavaVaihde();
	}
	
	kauppaObject.SetActive(avaa);
	
	
	// Opening always starts on view 0 with its category button pressed, and turns off swipe
	// control so drags don't move the camera behind the shop.
	if(avaa)
	{
		kauppaObject.SetActive(true);
		subGUI1.SetActive(false);
		AvaaKauppaNakyma(0);
		kauppaKategoriaObj0.MuutaPainetuksi();
		kauppaKategoriaObj0.MuutaMuutTakaisinAlkuun();
		swipeControl.paalla = false;
		
		VaihdaIkkunaTila(IkkunaTilat.Kauppa);
	}
	else
	{
		kauppaObject.SetActive(false);
		subGUI1.SetActive(true);
		swipeControl.paalla = true;
	
		// Closing the shop during tutorial 4, sub-step 2 advances the tutorial.
		if(tutorial == 4 && subTutorial == 2)
			SeuraavaVaihde();
		
		VaihdaIkkunaTila(IkkunaTilat.eiMikaan); // pitää varmistaa ettei jää kauppa tilaan vaikka ei olekkaaa
	}
	}
}

/// <summary>
/// Opens the menu and moves the camera Home. Invoke then calls the parameterless toggle by name
/// 0.11 s later and VarmistaNapit 0.2 s later, so both run after this frame's calls.
/// </summary>
public virtual void AvaaKauppaMenusta() {
	
	if(tutorial < 3) {
		AvaaIkkuna("Complete the tutorial first!");
	} else {
		StartCoroutine(AvaaMenu());
		SiirraKamera("Home");
		
		Invoke("AvaaKauppa", 0.11f);
		Invoke("VarmistaNapit", 0.2f);
	}
}


public virtual void AvaaKauppaNakyma(int uusiNakyma) {
	
	// From tutorial step 3 to 49 only view 0 may be opened. Before step 3 this check lets every
	// view through.
	if(tutorial < 50 && tutorial > 2 && uusiNakyma != 0) {
		AvaaIkkuna("Complete the tutorial first!");
		return; // Tutorialia kesken ei saa avata powerup tms. nakymaa
	} else {
		
		// Exactly one view stays active. The index must be within kauppaNakymat and
		// kauppaPaivitetty, or the array access throws.
		for(int i = 0; i < kauppaNakymat.Length; i ++)
			kauppaNakymat[i].SetActive(false);
		
		kauppaNakymat[uusiNakyma].SetActive(true);
		
		kauppaNakyma = uusiNakyma;
		
		if(kauppaPaivitetty[uusiNakyma] == 0) // Päivitetään kauppa nimien ja hintojen muutoksen jälkeen
		{
			PaivitaKauppa(uusiNakyma);
			kauppaPaivitetty[uusiNakyma] = 1;
		}
		
		// Views 0 to 3 map to camera states 4 to 7. Any other index leaves cc.tila unchanged.
		if(uusiNakyma == 0)
			cc.tila = 4;
		else if(uusiNakyma == 1)
			cc.tila = 5;
		else if(uusiNakyma == 2)
			cc.tila = 6;
		else if(uusiNakyma == 3)
			cc.tila = 7;
	}
	
}

/// <summary>
/// Activates the shop and every view first, because GameObject.Find only returns active objects. It
/// then collects each category's locked overlay by name, hides it, and leaves only view 0 active
/// with the shop hidden. Calling it twice would add duplicate entries, shifting nothing but growing
/// the lists.
/// </summary>
public virtual void AlustaKauppaObjektit() { // asetetaan kaupan neljä kategoriaa päälle
	
	kauppaObject.SetActive(true);
	
	int i = 0;
	for(; i < kauppaNakymat.Length; i ++)
		kauppaNakymat[i].SetActive(true);

	i = 0;
	for(; i < cpmUpgrades.Length; i ++)
	{
		CPMLockedObjektit.Add( GameObject.Find("CPMLocked"+i) );
		CPMLockedObjektit[i].SetActive(false);
	}
	
	i = 0;
	for(; i < powerupUpgrades.Length; i ++)
	{
		powerupLockedObjektit.Add( GameObject.Find("PowerupLocked"+i) );
		powerupLockedObjektit[i].SetActive(false);
	}
	
	i = 0;
	for(; i < ymparistoUpgrades.Length; i ++)
	{
		ymparistoLockedObjektit.Add( GameObject.Find("YmparistoLocked"+i) );
		ymparistoLockedObjektit[i].SetActive(false);
	}

	// The order is fixed: index 0 is SpecialLocked3, 1 is SpecialLocked4 and 2 is SpecialLocked2.
	// PaivitaKauppa's view 3 checks rely on these indices.
	specialLockedObjektit.Add( GameObject.Find("SpecialLocked" + 3) );
	specialLockedObjektit.Add( GameObject.Find("SpecialLocked" + 4) );
	specialLockedObjektit.Add( GameObject.Find("SpecialLocked" + 2) );
	
	i = 0;
	for(; i < kauppaNakymat.Length; i ++)
		kauppaNakymat[i].SetActive(false);
				// After the loop only view 0 is made visible again before the shop root is hidden.
				kauppaNakymat[0].SetActive(true);
	
	kauppaObject.SetActive(false);
}

/// <summary>
/// Rebuilds one view's item panels. Each item's children are matched by object name to fill
/// description, cost and level. lastTopic is the last "Description" child seen, and later steps
/// overwrite or clear it. If a panel has no such child, lastTopic still points at an earlier
/// panel's, or is null for the first one.
/// </summary>
public virtual void PaivitaKauppa(int nakyma) {

	TextMesh[] tm;
	SpriteRenderer[] sr;

	string nimi;

	TextMesh lastTopic = null;
	
	
	if(nakyma == 0)
	{
		for(int i = 0; i < cpmUpgrades.Length; i ++)
		{
			tm = GameObject.Find("KauppaObject_CPM" + i ).GetComponentsInChildren<TextMesh>();
			
			for(int a = 0; a < tm.Length; a ++)
			{
				nimi = tm[a].gameObject.name;
				
				if(nimi == "Description")
				{
					tm[a].text = "" + VaihdaKeskiMerkki( cpmUpgrades[i].HaeTiedot() );
					lastTopic = tm[a];
				}
				else if(nimi == "Cost")
					tm[a].text = "" + MuotoileRaha2(cpmUpgrades[i].HaeHinta());
				else if(nimi == "Level")
					tm[a].text = "" + cpmUpgrades[i].level;
				
			}
			
			if(cpmUpgrades[i].spritet.Length > 0)
			{
				sr = GameObject.Find("KauppaObject_CPM" + i ).GetComponentsInChildren<SpriteRenderer>();
				
				for(int a = 0; a < sr.Length; a ++)
					if(sr[a].gameObject.name == "kuva")
						sr[a].sprite = cpmUpgrades[i].HaeSprite();
			}
			
			
			
			// The overlay checks run in order and each overwrites the text. With several reasons
			// at once, the location requirement wins over the level requirement, which wins over
			// "Sold Out".
			if( cpmUpgrades[i].OnkoMaxLevel() )
			{
				CPMLockedObjektit[i].SetActive(true);
				((TextMesh)CPMLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "Sold Out";
			}
			
			if( cpmUpgrades[i].HaeVaadittavaLevel() > level )
			{
				CPMLockedObjektit[i].SetActive(true);
				((TextMesh)CPMLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "Unlocked at\nlevel " + cpmUpgrades[i].HaeVaadittavaLevel();
			}
			
			if( cpmUpgrades[i].HaeVaadittavaYmparistoLevel() > ymparistolevel )
			{
				CPMLockedObjektit[i].SetActive(true);
				((TextMesh)CPMLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "You need a " + paikka[ cpmUpgrades[i].HaeVaadittavaYmparistoLevel() ].nimi + "\nto unlock this";
			}
			
			// The overlay is hidden only when both requirements are met and the item is not at max
			// level. Otherwise it stays as set above.
			if( cpmUpgrades[i].HaeVaadittavaYmparistoLevel() <= ymparistolevel && cpmUpgrades[i].HaeVaadittavaLevel() <= level && !cpmUpgrades[i].OnkoMaxLevel() )
				CPMLockedObjektit[i].SetActive(false);
			
			// A locked or sold-out item shows no description under its overlay.
			if(CPMLockedObjektit[i].activeInHierarchy)
				lastTopic.text = "";
			
		}
		
		
	}
	else if(nakyma == 1)
	{	
		for(int i = 0; i < powerupUpgrades.Length; i ++)
			{
				tm = GameObject.Find("KauppaObject_Powerup" + i ).GetComponentsInChildren<TextMesh>();
				
				for(int a = 0; a < tm.Length; a ++)
				{
					nimi = tm[a].gameObject.name;
					
					if(nimi == "Description")
					{
						tm[a].text = "" + powerupUpgrades[i].HaeTiedot();
						lastTopic = tm[a];
					}
					else if(nimi == "Cost")
						tm[a].text = "" + MuotoileRaha2(powerupUpgrades[i].HaeHinta());
					else if(nimi == "Level")
						tm[a].text = "" + powerupUpgrades[i].level;
					
				}
				
				if( powerupUpgrades[i].OnkoMaxLevel() )
				{
					powerupLockedObjektit[i].SetActive(true);
					((TextMesh)powerupLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "Sold Out";
				}
				
				if( powerupUpgrades[i].HaeVaadittavaLevel() > level )
				{
					powerupLockedObjektit[i].SetActive(true);
					((TextMesh)powerupLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "Unlocked at\nlevel " + powerupUpgrades[i].HaeVaadittavaLevel();
				}
				
				if( powerupUpgrades[i].HaeVaadittavaYmparistoLevel() > ymparistolevel )
				{
					powerupLockedObjektit[i].SetActive(true);
					((TextMesh)powerupLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "You need a " + paikka[ powerupUpgrades[i].HaeVaadittavaYmparistoLevel() ].nimi + "\nto unlock this";
				}
				
				if( powerupUpgrades[i].HaeVaadittavaYmparistoLevel() <= ymparistolevel && powerupUpgrades[i].HaeVaadittavaLevel() <= level && !powerupUpgrades[i].OnkoMaxLevel() )
					powerupLockedObjektit[i].SetActive(false);
				
				if(powerupLockedObjektit[i].activeInHierarchy)
					lastTopic.text = "";
  				
			}
	}
	else if(nakyma == 2)
	{
		for(int i = 0; i < ymparistoUpgrades.Length; i ++)
			{
				tm = GameObject.Find("KauppaObject_Ymparisto" + i ).GetComponentsInChildren<TextMesh>();
				
				for(int a = 0; a < tm.Length; a ++)
				{
					nimi = tm[a].gameObject.name;
					
					if(nimi == "Description")
					{
						tm[a].text = "" + ymparistoUpgrades[i].HaeTiedot();
						lastTopic = tm[a];
					}
					else if(nimi == "Cost")
					{
						tm[a].text = "" + MuotoileRaha2(ymparistoUpgrades[i].HaeHinta());
						
						if(elainlevel >= 6 && i == 0)
							tm[a].color = new Color32(134,160,177,255);
					
						// After a prestige, if the saved pre-prestige animal level is above the
						// current one, the current level's price in ymparistoUpgrades[0] is set to
						// 0 and shown as "FREE".
						if(elainlevel >= 6 && i == 0 && PlayerPrefs.HasKey("ElainLevelEnnenPrestigea") && PlayerPrefs.GetInt("ElainLevelEnnenPrestigea") > elainlevel)
						{
							tm[a].text = "FREE";
							ymparistoUpgrades[0].lvlTiedot[elainlevel].hinta = 0;
						}
					}
					else if(nimi == "Level")
						tm[a].text = "" + ymparistoUpgrades[i].level;
					
					else if(nimi == "Nimi" || ymparistoUpgrades[i].nimet.Length > 0)
						tm[a].text = "" + ymparistoUpgrades[i].HaeNimi();
				}
				
				if(ymparistoUpgrades[i].spritet.Length > 0)
				{
					sr = GameObject.Find("KauppaObject_Ymparisto" + i ).GetComponentsInChildren<SpriteRenderer>();
					
					for(int a = 0; a < sr.Length; a ++)
						if(sr[a].gameObject.name == "kuva")
							sr[a].sprite = ymparistoUpgrades[i].HaeSprite();
				}
				
				if( ymparistoUpgrades[i].OnkoMaxLevel() )
				{
					ymparistoLockedObjektit[i].SetActive(true);
					((TextMesh)ymparistoLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "Sold Out";
				}
				
				if( ymparistoUpgrades[i].HaeVaadittavaLevel() > level )
				{
					ymparistoLockedObjektit[i].SetActive(true);
					((TextMesh)ymparistoLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "Unlocked at\nlevel " + ymparistoUpgrades[i].HaeVaadittavaLevel();
				}
				
				if( ymparistoUpgrades[i].HaeVaadittavaYmparistoLevel() > ymparistolevel )
				{
					ymparistoLockedObjektit[i].SetActive(true);
					((TextMesh)ymparistoLockedObjektit[i].GetComponentInChildren(typeof(TextMesh))).text = "You need a " + paikka[ ymparistoUpgrades[i].HaeVaadittavaYmparistoLevel() ].nimi + "\nto unlock this";
				}
				
				
				if( ymparistoUpgrades[i].HaeVaadittavaYmparistoLevel() <= ymparistolevel && ymparistoUpgrades[i].HaeVaadittavaLevel() <= level && !ymparistoUpgrades[i].OnkoMaxLevel() )
					ymparistoLockedObjektit[i].SetActive(false);
				
				// Item 0's description is replaced with fixed text. From elainlevel 6 on, its icon
				// is swapped to rndSpritet[8] and moved and rescaled to fit.
				if(i == 0)
				{
					
					lastTopic.text = "Passers-by are willing to\nthrow more valuable coins";
					
					if(elainlevel >= 6) // virtual card heitto
					{
						GameObject cobj = GameObject.Find("kolikkoelaintavara");
						
						((SpriteRenderer)cobj.GetComponent(typeof(SpriteRenderer))).sprite = rndSpritet[8];
						Vector3 cobjPaikka = cobj.transform.localPosition;
						cobjPaikka.x = -38.89f;
						cobj.transform.localPosition = cobjPaikka;
						cobj.transform.localScale = new Vector3(0.6469389f, 0.6469389f, 1.753307f);
						
						
						lastTopic.text = "Passers-by are willing to\nthrow more virtual cards";
					}
				}
				
				else if(i == 1) {
					// Item 1's description follows the current location for levels 0 to 4. Above 4
					// it keeps the HaeTiedot text.
					if(ymparistolevel == 0)
						lastTopic.text = "Warm room, cold water and\na black and white tv";
					else if(ymparistolevel == 1)
						lastTopic.text = "4 rooms,\nWife and three kids";
					else if(ymparistolevel == 2)
						lastTopic.text = "21 rooms, Golden bathtub,\nand 11 servants";
					else if(ymparistolevel == 3)
						lastTopic.text = "It's not a boat.\nIt's a yacht!";
					else if(ymparistolevel == 4)
						lastTopic.text = "Biggest, Fastest, Priciest!";
				}
				
				else if(i == 2)
				{
					// Each saved ElokuvaKayty0..2 key turns on its badge sprite. Badges are never
					// turned off here.
					if(PlayerPrefs.HasKey("ElokuvaKayty" + 0))
						((SpriteRenderer)GameObject.Find("matkamerkki" + 0).GetComponent(typeof(SpriteRenderer))).enabled = true;
					
					if(PlayerPrefs.HasKey("ElokuvaKayty" + 1))
						((SpriteRenderer)GameObject.Find("matkamerkki" + 1).GetComponent(typeof(SpriteRenderer))).enabled = true;
					
					if(PlayerPrefs.HasKey("ElokuvaKayty" + 2))
						((SpriteRenderer)GameObject.Find("matkamerkki" + 2).GetComponent(typeof(SpriteRenderer))).enabled = true;
				}
				
					
				if(ymparistoLockedObjektit[i].activeInHierarchy)
					lastTopic.text = "";
				
			}
		
	} else if(nakyma == 3) {
		
		// fbObjPoistettu makes the panel removal and the move of the remaining panels happen only
		// once. A second move would shift them again.
		if(!fbObjPoistettu && PlayerPrefs.HasKey("FBTykkays"))
		{
			GameObject.Find("KauppaObject_Special1").SetActive(false);
			((Transform)GameObject.Find("Siirrettavat_SpecialsObjt").GetComponent(typeof(Transform))).localPosition = new Vector3(-2.440584f, 3.255f, 0);
			
			fbObjPoistettu = true;
		}
		
		
		// Each special unlocks once: the overlay is hidden and its description written only while
		// the overlay is still active. Index 0 needs level 10, index 1 needs location 5, and index
		// 2 needs level 7.
		if(level >= 10 && specialLockedObjektit[0].activeInHierarchy)
		{
			specialLockedObjektit[0].SetActive(false);
			((TextMesh)GameObject.Find("Special_Description_3").GetComponent(typeof(TextMesh))).text = "Every spin wins!";
		}
		
		if(ymparistolevel >= 5 && specialLockedObjektit[1].activeInHierarchy)
		{
			specialLockedObjektit[1].SetActive(false);
			((TextMesh)GameObject.Find("Special_Description_4").GetComponent(typeof(TextMesh))).text = "Make the ultimate donation!";
		}
		
		if(level >= 7 && specialLockedObjektit[2].activeInHierarchy)
		{
			specialLockedObjektit[2].SetActive(false);
			((TextMesh)GameObject.Find("Special_Description_2").GetComponent(typeof(TextMesh))).text = "Match 3 to win!";
		}
		
	}
	
}
}
