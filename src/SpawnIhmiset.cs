/*
 * Drives the walkers. Awake caches an Ihminen script for each object in ihmiset, and Start polls
 * IhmistenHallinta once a second. Each SpawnIhminen call reserves a free walker and a free lane,
 * dresses the walker, picks its speed and whether and what it throws, then starts it. Perilla
 * releases the walker and its lane again and lowers liikkuvatIhmiset. The setters AsetaLevel,
 * ElainUpgrade, YmparistoUpgrade and AsetaElainPrestigeKerroin only change the multipliers and
 * odds that ArvoRahamaara, HaeRahasakkimaara and the throw branches read, while a separate
 * self-rescheduling Invoke chain sends the Rahakiesi object with a bag amount.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class SpawnIhmiset : MonoBehaviour {
	
	public GameObject[] ihmiset;
	
	public int liikkuvatIhmiset;
	
	public int ind;
	
	public float[] positionsY;
	
	/// <summary>
	/// A 1 marks a lane, indexed like positionsY, as taken by a walker until Perilla clears it back
	/// to 0.
	/// </summary>
	public int[] varatutLinjat;
	
	public bool rushHour;
	
	public bool rahasakkiSeuraavasta;
	
	private int tutorialHeitot;
	
	private int tutorialLuottokortit;
	
	/// <summary>
	/// One slot per scripted walker of tutorial step 5; a 1 means that walker throws value 1 with
	/// the third AlustaHeitto flag set.
	/// </summary>
	private int[] tutorialArvottuTaulukko;
	
	private int[] rahaTaulukko;
	
	private Ihminen[] iScriptit;
	
	private PeliController pc;
	
	private TyontekijaController tc;
	
	private float rushHourKerroin;
	
	private bool tuplaLuottokortit;
	
	private float elainKerroin;
	
	/// <summary>
	/// Denominator of the 1-in-N chance that a thrower throws value 1 with the third flag set; 27
	/// gives 1/27.
	/// </summary>
	private int elainVCTN;
	
	/// <summary>
	/// Indexed by the ElainUpgrade level 0–6; the entry becomes elainKerroin, which is added into
	/// the coin multiplier.
	/// </summary>
	private float[] kerroinTaulukko;
	
	private int[] elainVCTaulukko;
	
	private float elainPrestigeKerroin;
	
	private float ymparistoKerroin;

	private float[] ymparistoKerroinTaulukko;
	
	/// <summary>
	/// A non-rush walker throws with chance 4 in ymparistoPaaty: 4/28 at level 0, 4/16 at level 5.
	/// </summary>
	private int ymparistoPaaty;
	
	private int[] ymparistoPaatyTaulukko;
	
	private float ymparistoSakkiKerroin;

	private float[] ymparistoSakkiKerroinTaulukko;
	
	/// <summary>
	/// The tables are indexed by upgrade level, so ElainUpgrade stays in bounds for 0–12 and
	/// YmparistoUpgrade for 0–5.
	/// </summary>
	public SpawnIhmiset() {
		varatutLinjat = new int[7];
		tutorialArvottuTaulukko = new int[14];
		rahaTaulukko = new int[]{10, 20, 30, 50, 100};
		iScriptit = new Ihminen[7];
		rushHourKerroin = 1f;
		elainVCTN = 27;
		kerroinTaulukko = new float[]{0f, 3f, 6f, 9f, 12f, 18f, 25f};
		elainVCTaulukko = new int[]{27, 24, 21, 17, 13, 9, 5};
		elainPrestigeKerroin = 1f;
		ymparistoKerroinTaulukko = new float[]{0f, 4f, 10f, 15f, 25f, 35f};
		ymparistoPaaty = 28;
		ymparistoPaatyTaulukko = new int[]{28, 25, 23, 20, 18, 16};
		ymparistoSakkiKerroin = 1f;
		ymparistoSakkiKerroinTaulukko = new float[]{1f, 2f, 6f, 15f, 30f, 60f};
	}
	
	public virtual void Awake() {
		for (int i = 0; i < ihmiset.Length; i++){
			// Needs at most 7 entries in ihmiset, since iScriptit is sized 7; indeksi records each
			// script's slot.
			iScriptit[i] = (Ihminen)ihmiset[i].GetComponent(typeof(Ihminen));
			iScriptit[i].indeksi = i;
		}
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		tc = (TyontekijaController)GameObject.Find("TyoController").GetComponent(typeof(TyontekijaController));
	}
	
	public virtual void Start() {
		InvokeRepeating("IhmistenHallinta", 1f, 1f);
		if (pc.tutorial >= 50)
		{
			// The Rahakiesi chain is started here only from tutorial step 50 on.
			RahakiesiHallinta();
		}
		for (int i = 0; i < 5; i++)
		{
			// Five draws with replacement, so between 1 and 5 of the 14 slots end up set.
			tutorialArvottuTaulukko[UnityEngine.Random.Range(0, tutorialArvottuTaulukko.Length)] = 1;
		}
	}
	
	public virtual void IhmistenHallinta() {
		// Outside rush hour a spawn needs arvottuLuku 2, a 1-in-3 chance per second, except in
		// tutorial step 2, which spawns every second while fewer than 4 walk; rush hour spawns
		// every second up to 7.
		int arvottuLuku = UnityEngine.Random.Range(0, 3);
		if (!rushHour)
		{	
			if (pc.tutorial == 2 && liikkuvatIhmiset < 4)
			{
				SpawnIhminen();
			}	
			else if (arvottuLuku == 2 && liikkuvatIhmiset < 5)
			{	
				SpawnIhminen();
			}
		}
		else if (liikkuvatIhmiset < 7)
		{
			SpawnIhminen();
		}
	}
	
	public virtual void SpawnIhminen() {

		int i = 0;
		// Takes the first walker that isn't reserved; if all are reserved, ind keeps the value
		// advanced at the end of the previous call.
		for (; i < iScriptit.Length; i++){
			if (!iScriptit[i].varattuLiikkumaan)
			{
				ind = i;
				break;
			}
		}
		iScriptit[ind].varattuLiikkumaan = true;
		iScriptit[ind].indNro = ind;
		
		int sivuluku = UnityEngine.Random.Range(0, 2);
		int yluku = UnityEngine.Random.Range(0, positionsY.Length);
		// Rerolls until an unreserved lane comes up, so at least one lane in positionsY must be
		// free.
		while (varatutLinjat[yluku] == 1)
		{
			yluku = UnityEngine.Random.Range(0, positionsY.Length);
		}
		varatutLinjat[yluku] = 1;
		float xpos;
		float ypos = positionsY[yluku];
		float sizeMuutos = UnityEngine.Random.Range(0.93f,1.07f);
		// Side 0 enters at the left moving +9 on x; side 1 enters at the right moving -9, with x
		// scale negated to mirror the sprite. Both use scale 0.5 times 0.93–1.07.
		if (sivuluku == 0)
		{
			xpos = -4.2f;
			iScriptit[ind].muutos1.x = 9;
			ihmiset[ind].transform.localScale = new Vector3( 0.5f * sizeMuutos, 0.5f * sizeMuutos, 0.5f * sizeMuutos);
		}	
		else 
		{
			xpos = 4.2f;
			iScriptit[ind].muutos1.x = -9;
			ihmiset[ind].transform.localScale = new Vector3( -0.5f * sizeMuutos, 0.5f * sizeMuutos, 0.5f * sizeMuutos);
		}
		
		ihmiset[ind].transform.localPosition = new Vector2(xpos, ypos);

		//Ihmisen valinta
		if (UnityEngine.Random.Range(0, 2) == 0) 
			iScriptit[ind].nainen = false;
		else
			iScriptit[ind].nainen = true;
			
	
		// Outfit odds: 6/9 random clothes; then 1/3 × 3/7 = 1/7 a random accessory; the remaining
		// 4/21 the full outfit named by tc for a number drawn by ArvoKaikista.
		if (UnityEngine.Random.Range(0, 9) < 6)	
			iScriptit[ind].ArvoVaatteet();
		else if (UnityEngine.Random.Range(0, 7) < 3)
			iScriptit[ind].VaihdaRndAsuste();
		else {
			int findAmmattiNro= tc.ArvoKaikista();
			String findNimi = tc.HaeAmmattiNimi(findAmmattiNro);
			iScriptit[ind].VaihdaVaateKokonaisuus(findNimi);	
		}
			
		if (!rushHour)
			iScriptit[ind].MuutaSpriteNopeus(UnityEngine.Random.Range(0.035f, 0.15f));
		else
			iScriptit[ind].MuutaSpriteNopeus(UnityEngine.Random.Range(0.12f, 0.25f));	
		
		//Heity
		if (pc.tutorial == 2 && tutorialHeitot < 8)
		{
			// tutorialHeitot is checked before the increment, so the 4th and 7th of the first 8
			// tutorial walkers throw nothing, and the 1st and 2nd are sped up.
			if (tutorialHeitot != 3 && tutorialHeitot != 6)
				iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), ArvoRahamaara(true), false, false);
			
			tutorialHeitot++;
			
			if (tutorialHeitot == 1 || tutorialHeitot == 2)
			{
				iScriptit[ind].MuutaSpriteNopeus(UnityEngine.Random.Range(0.17f, 0.25f));
			}
		}
		else if (!rushHour)
		{
			
			if (rahasakkiSeuraavasta)
			{
				// A pending bag request takes the next non-rush walker and is then cleared.
				iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.4f, 0.6f), HaeRahasakkimaara(), false, true);
				rahasakkiSeuraavasta = false;
			}
			else if (UnityEngine.Random.Range(0, ymparistoPaaty) < 4)
			{
				// Within the throw chance, 1/elainVCTN throws value 1 with the third flag set.
				// Otherwise 1/24 throws a bag amount, and the rest throw a coin amount without the
				// rush multiplier.
				if (UnityEngine.Random.Range(0, elainVCTN) > 0)
				{
					if (UnityEngine.Random.Range(0, 24) == 0)
					{
						iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), HaeRahasakkimaara(), false, true);
					}
					else
					{
						iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), ArvoRahamaara(false), false, false);
					}
				}
				else
				{
					iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), 1, true, false);
				}
			}
		}
		else
		{
			// In rush hour a walker skips throwing with chance 1/randMax: 1/36, or 1/18 once
			// AsetaLevel has set tuplaLuottokortit.
			int randMax = 36;
			if (tuplaLuottokortit)
			{
				randMax = 18;
			}
			
			if (pc.tutorial == 5 && tutorialLuottokortit < 14)
			{
				// Tutorial step 5 scripts its first 14 rush-hour walkers from
				// tutorialArvottuTaulukko instead of using the randMax roll.
				if (tutorialArvottuTaulukko[tutorialLuottokortit] == 1)
				{
					iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), 1, true, false);
				}
				else if (UnityEngine.Random.Range(0, 24) == 0)
				{
					iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), HaeRahasakkimaara(), false, true);
				}
				else
				{
					iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), ArvoRahamaara(true), false, false);
				}
				tutorialLuottokortit++;
			}
			else if (UnityEngine.Random.Range(0, randMax) > 0)
			{	
				if (UnityEngine.Random.Range(0, elainVCTN) > 0)
				{
					if (UnityEngine.Random.Range(0, 24) == 0)
					{
						iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), HaeRahasakkimaara(), false, true);
					}
					else
					{
						iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), ArvoRahamaara(true), false, false);
					}
				}
				else
				{
					iScriptit[ind].AlustaHeitto(UnityEngine.Random.Range(0.3f, 0.7f), 1, true, false);
				}
			}
			
		}
		
		iScriptit[ind].LaskeKohdat();
		iScriptit[ind].Kaynnista();
		iScriptit[ind].state = States.kavely;
		iScriptit[ind].linja = yluku;
		// Layer from lane height: y = -1 gives -90 and y = 1 gives -150, so lower lanes get larger
		// values.
		iScriptit[ind].AsetaLayer((int)(-120 + ypos * -30));
		
		// Perilla undoes this count and both reservations.
		liikkuvatIhmiset++;
		
		// Cycles ind; the search in the next call overwrites it whenever a walker is free.
		if (ind < ihmiset.Length - 1)
			ind++;
		else 
			ind = 0;
	}
	
	/// <summary>
	/// Frees what SpawnIhminen reserved for the walker at indNro on lane linja.
	/// </summary>
	public virtual void Perilla(int linja, int indNro) {
		iScriptit[indNro].varattuLiikkumaan = false;
		varatutLinjat[linja] = 0;
		liikkuvatIhmiset--;
	}
	
	public virtual System.Collections.IEnumerator AloitaNopeampiKiesinLahetys() {
		// Truncated to whole seconds and counted down in 5 s steps, so 92 waits 95 s. After that
		// it polls every 3 s until the player is at Kerjays with no window open.
		int odotusaika = (int)UnityEngine.Random.Range(90f, 180f);
		while (odotusaika > 0)
		{
			odotusaika -= 5;
			yield return new WaitForSeconds(5f);
		}
		while (pc.paikkatila != PaikkaTilat.Kerjays || pc.ikkunatila != IkkunaTilat.eiMikaan)
		{
			yield return new WaitForSeconds(3f);
		}
		LahetaRahakiesi();
	}
	
	public virtual void RahakiesiHallinta() {
		Invoke("LahetaRahakiesi", UnityEngine.Random.Range(20f, 3000f));
	}
	
	public virtual void LahetaRahakiesi() {
		int maara = HaeRahasakkimaara();
		// Liiku runs as a coroutine on this component, not on the Rahakiesi object.
		Rahakiesi script = (Rahakiesi)GameObject.Find("Rahakiesi").GetComponent(typeof(Rahakiesi));
		StartCoroutine(script.Liiku(maara));
		// Reschedules itself, so once started, sends keep coming every 20–3000 s;
		// AloitaNopeampiKiesinLahetys adds extra sends on top of this chain.
		RahakiesiHallinta();
	}
	
	public virtual int ArvoRahaTaulukosta() {
		return rahaTaulukko[UnityEngine.Random.Range(0, rahaTaulukko.Length)];
	}
	
	/// <summary>
	/// Base coin × (elainKerroin + ymparistoKerroin + 1) × elainPrestigeKerroin, also ×
	/// rushHourKerroin when rHour, truncated. The result is rounded up to a multiple of 5 below 100
	/// and of 10 from 100: 30 × (3+0+1) × 1.1 = 132 → 140, and 30 × 1 × 1.1 = 33 → 35.
	/// </summary>
	public virtual int ArvoRahamaara(bool rHour) {
		int rahaMaara;
		if (!rHour)
			rahaMaara = (int)(ArvoRahaTaulukosta()*(elainKerroin+ymparistoKerroin+1)*elainPrestigeKerroin);
		else
			rahaMaara = (int)(ArvoRahaTaulukosta()*(elainKerroin+ymparistoKerroin+1)*rushHourKerroin*elainPrestigeKerroin);
			
		if (rahaMaara < 100)
		{
			while (rahaMaara % 5 != 0)
			{
				rahaMaara++;
			}
		}
		else
		{
			while (rahaMaara % 10 != 0)
			{
				rahaMaara++;
			}
		}
		
		return rahaMaara;
	}
	
	public virtual int HaeRahasakkimaara() {
		// 2000 at level 0, up to 120000 at level 5.
		return (int)(2000*ymparistoSakkiKerroin);
	}
	
	public virtual void AloitaRushHour() {
		rushHour = true;
	}
	
	public virtual void LopetaRushHour() {
		rushHour = false;
	}
	
	public virtual void AsetaLevel(int puLevel) {
		// Thresholds ascend, so the highest one reached wins: level 7 gives 3, level 8 gives 6,
		// and 10 or more gives 10. Levels below 2 leave everything as it was.
		if (puLevel >= 2)
			rushHourKerroin = 1.5f;
		if (puLevel >= 4)
			rushHourKerroin = 2f;
		if (puLevel >= 6)
			rushHourKerroin = 3f;
		if (puLevel >= 8)
			rushHourKerroin = 6f;
		if (puLevel >= 9)
			tuplaLuottokortit = true;
		if (puLevel >= 10)
			rushHourKerroin = 10f;
	}
	
	public virtual void ElainUpgrade(int uusiElainlevel) {
		// Above level 6 the multiplier stays 25 and the value-1 chance grows: level 8 reads
		// elainVCTaulukko[2] = 21. Levels 0–6 leave elainVCTN unchanged.
		if (uusiElainlevel > 6)
		{
			elainKerroin = kerroinTaulukko[6];
			elainVCTN = elainVCTaulukko[uusiElainlevel-6];
		}
		else
			elainKerroin = kerroinTaulukko[uusiElainlevel];
	}
	
	public virtual void AsetaElainPrestigeKerroin(float uusiKerroin) {
		elainPrestigeKerroin = uusiKerroin;
		print("ElainPrestigeKerroin = " + uusiKerroin);
	}
	
	public virtual void YmparistoUpgrade(int uusiYmparistolevel) {
		// Level 3 gives multiplier 15, throw chance 4/20 and a bag of 30000.
		ymparistoKerroin = ymparistoKerroinTaulukko[uusiYmparistolevel];
		ymparistoPaaty = ymparistoPaatyTaulukko[uusiYmparistolevel];
		ymparistoSakkiKerroin = ymparistoSakkiKerroinTaulukko[uusiYmparistolevel];
		MuutaRajat(uusiYmparistolevel);
	}
	
	public virtual void MuutaRajat(int uusiYmparistoLevel) {
		// Level 1 reuses the walking lanes of place 0; every other level uses its own place's
		// lanes.
		if (uusiYmparistoLevel == 1)
			positionsY = pc.paikka[0].kavelevienY;
		else
			positionsY = pc.paikka[uusiYmparistoLevel].kavelevienY;
	}
	
	/// <summary>
	/// Same as ArvoRahamaara, but without prestige, rush multiplier or rounding.
	/// </summary>
	public virtual int ArvoHeitonArvo() {
		return (int)(ArvoRahaTaulukosta()*(elainKerroin+ymparistoKerroin+1));
	}
	 
}
