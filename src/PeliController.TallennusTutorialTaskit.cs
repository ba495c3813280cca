/*
 * Restores and saves player progress through PlayerPrefs, runs a numbered step-by-step tutorial,
 * and rolls, offers and tracks random tasks. LataaTiedot either starts fresh or reads counters,
 * levels, shop upgrade levels, settings and the ad timer, and then sets tiedotLadattu, which both
 * save methods check before writing. Tutorial steps advance only through SeuraavaVaihde, which
 * works out the next tutorial/subTutorial pair and then calls Tutorial() to show that step's text
 * and arrow. AloitaTutorialNuolenSaato keeps the arrow placed for the current window state while a
 * step lasts. A task flows from ArvoTask (pick) to AloitetaankoTask (accept into nTask) to
 * TaskPiste (add points up to paaty), and TaskEpaonnistui clears nTask back to -1 and schedules
 * the next roll.
 */
using UnityEngine;
using System.Collections;

public partial class PeliController : MonoBehaviour
{
    /// <summary>
    /// On a fresh start only the animal and the scenery are reset to index 0, and tiedotLadattu is
    /// not set here, so both save methods do nothing until tutorial step 12 sets it.
    /// </summary>
    public virtual void LataaTiedot() {
        // Both conditions must hold: a player who has a saved "Level" takes the full load path
        // even if tutorial is still below 50.
        if (tutorial < 50 && !PlayerPrefs.HasKey("Level")) {
            VaihdaElain(0);
            VaihdaYmparisto(0);
        } else {
            // Saved amounts are added with += onto whatever the fields already hold; GetInt gives
            // 0 for a missing key, so absent counters add nothing.
            slices += PlayerPrefs.GetInt("Slices");
            setelit += PlayerPrefs.GetInt("Setelit");
            ymparistolevel = PlayerPrefs.GetInt("Ymparistolevel",0);
            elainlevel = PlayerPrefs.GetInt("ElainLevel");
            // Upgrade levels are pushed to sIhmiset first; the scenery and animal actually shown
            // are chosen just below and can differ from these levels.
            sIhmiset.YmparistoUpgrade(ymparistolevel);
            sIhmiset.ElainUpgrade(elainlevel);
            // The shown environment and animal come from SWIndeksi and SWIndeksi2 when SWIndeksi
            // exists; otherwise they default to the current upgrade levels.
            if (PlayerPrefs.HasKey("SWIndeksi")) {
                swYmparistoIndeksi = PlayerPrefs.GetInt("SWIndeksi");
                swElainIndeksi = PlayerPrefs.GetInt("SWIndeksi2");
            } else {
                swYmparistoIndeksi = ymparistolevel;
                swElainIndeksi = elainlevel;
            }
            VaihdaYmparisto(swYmparistoIndeksi);
            VaihdaElain(swElainIndeksi);
            // Each prestige slot i is read from key "Prestige"+i with default 0 before
            // AsetaPrestigeEdut applies their effects.
            for(int i=0;i<prestiget.Length;i++)prestiget[i] = PlayerPrefs.GetInt("Prestige" + i,0);
            AsetaPrestigeEdut();
            // After at least one prestige and with no "AdFree" key saved, the object named
            // "Mainokset" is sent the AsetaAdFree message.
            if (HaePrestigeKerrat() > 0 && !PlayerPrefs.HasKey("AdFree") && !PlayerPrefs.HasKey("AdFree"))GameObject.Find("Mainokset").SendMessage("AsetaAdFree");
            // The fixed default code is used when no clothing code has been saved yet.
            iKerjalainen.VaihdaVaatteetKoodilla(PlayerPrefs.GetString("KerjalaisenVaatekoodi", "57,17,29,0,-1,1,5"));
            GameObject.Find("LevelTeksti").GetComponent<TextMesh>().text = string.Empty + level;
            ennatysCPM = PlayerPrefs.GetInt("EnnatysCPM");
            kolikoitaHeitetty += PlayerPrefs.GetInt("KolikoitaHeitetty");
            rahaaKaytetty += PlayerPrefs.GetInt("RahaaKaytetty");
            vcKaytetty += PlayerPrefs.GetInt("VCKaytetty");
            if (PlayerPrefs.HasKey("OstetutHuoneet"))ostetutHuoneet = PlayerPrefs.GetInt("OstetutHuoneet");
            // The ad countdown is restored only when "paivapelattu" exists; a stored value below
            // 10 draws a new ad at once, anything else starts the waiting coroutine.
            if (PlayerPrefs.HasKey("paivapelattu")) {
                aikaSeurMainokseen = PlayerPrefs.GetInt("AikaSeurMainokseen");
                print("Aika seuraavaan mainokseen: "+aikaSeurMainokseen);
                if (aikaSeurMainokseen < 10)ArvoUusiMainos();
                else StartCoroutine(AloitaMainosOdottelu());
            }
            AsetaMusiikki(PlayerPrefs.GetInt("Musiikki"));
            AsetaSfx(PlayerPrefs.GetInt("Sfx"));
            int upgradeInd = 0;
            // Slot 0 sets maxKolikkoKerroin from the bonus at index level-1 (level 3 reads
            // HaeLisaIndeksilta(2)) and leaves it unchanged at level 0. Slot 9 sets the coin-toss
            // level. Every other slot adds its bonus sum to both slicesMin and cpmUpgradeSpm,
            // which accumulate onto their current values.
            for(;upgradeInd<cpmUpgrades.Length;upgradeInd = upgradeInd + 1){
                cpmUpgrades[upgradeInd].AsetaLevel(PlayerPrefs.GetInt("KauppaCPM" + upgradeInd));
                if (upgradeInd == 0) {
                    if(cpmUpgrades[upgradeInd].level > 0)maxKolikkoKerroin = (int)cpmUpgrades[upgradeInd].HaeLisaIndeksilta(cpmUpgrades[upgradeInd].level-1);
                } else if (upgradeInd == 9) {
                    AsetaCoinTossLevel(cpmUpgrades[upgradeInd].level);
                } else {
                    slicesMin += cpmUpgrades[upgradeInd].HaeLisienSumma();
                    cpmUpgradeSpm += cpmUpgrades[upgradeInd].HaeLisienSumma();
                }
            }
            // Slot 0 (the general duration) only gets its shop level back; slot i from 1 on maps to
            // powerup index i-1 in both setters.
            upgradeInd = 0;
            for(;upgradeInd<powerupUpgrades.Length;upgradeInd = upgradeInd + 1){
                // Each powerup slot's shop level comes from key "KauppaPowerup"+index, 0 when
                // missing.
                powerupUpgrades[upgradeInd].AsetaLevel(PlayerPrefs.GetInt("KauppaPowerup" + upgradeInd));
                if (upgradeInd > 0) {
                    puc.AsetaPowerupLevel(upgradeInd-1,powerupUpgrades[upgradeInd].level);
                    AsetaPowerUpLevel(upgradeInd-1,powerupUpgrades[upgradeInd].level);
                }
            }
            upgradeInd = 0;
            // Environment shop slots only get their levels back; no effect is applied from them in
            // this loop.
            for(;upgradeInd<ymparistoUpgrades.Length;upgradeInd = upgradeInd + 1){
                ymparistoUpgrades[upgradeInd].AsetaLevel(PlayerPrefs.GetInt("KauppaYmparisto" + upgradeInd));
            }
            PaivitaTekstit();
            // The storage menu button is swapped once the environment level is at least 1 or after
            // any prestige.
            if (ymparistolevel >= 1 || HaePrestigeKerrat() > 0)VaihdaVarastoMenuNappi();
            // A stored PeliRatettu value wins; without it, and without the "AloitettuV150" key,
            // the value becomes 1 and is written back at once.
            if (PlayerPrefs.HasKey("PeliRatettu"))peliRatettu = PlayerPrefs.GetInt("PeliRatettu");
            else if (!PlayerPrefs.HasKey("AloitettuV150")) {
                peliRatettu = 1;
                PlayerPrefs.SetInt("PeliRatettu",peliRatettu);
            }
            GameObject.Find("Satunnaisuutta").GetComponent<Satunnaisuutta>().LataaRuokalista();
            // Loading is marked done before the holiday checks; Christmas is tested first, so the
            // Valentine's branch runs only outside the Christmas period.
            tiedotLadattu = true;
            if (OnkoJouluAika()) {
                HyvaaJoulua();
                AsetaJouluHinnatjaObjektit();
            }
            else if (OnkoYstavanpaivanAika()) {
                HyvaaYstavanpaivaa();
                AsetaYstavanpaivaHinnatjaObjektit();
            }
        }
    }
    /// <summary>
    /// Writes without calling PlayerPrefs.Save, so these values reach disk only on a later Save or
    /// when Unity flushes prefs on quit. The tiedotLadattu guard keeps unloaded fields from
    /// overwriting the stored progress.
    /// </summary>
    public virtual void TallennaTiedot() {
        if (!tiedotLadattu)return;
        PlayerPrefs.SetInt("Level",level);
        PlayerPrefs.SetInt("Exp",exp);
        PlayerPrefs.SetInt("Slices",slices);
        PlayerPrefs.SetInt("Setelit",setelit);
        PlayerPrefs.SetString("KerjalaisenVaatekoodi",iKerjalainen.HaeVaateKoodi());
        PlayerPrefs.SetInt("EnnatysCPM",ennatysCPM);
        PlayerPrefs.SetInt("KolikoitaHeitetty",kolikoitaHeitetty);
        PlayerPrefs.SetInt("RahaaKaytetty",rahaaKaytetty);
        PlayerPrefs.SetInt("VCKaytetty",vcKaytetty);
        PlayerPrefs.SetInt("AikaSeurMainokseen",aikaSeurMainokseen);
    } 
    /// <summary>
    /// Writes only level, exp, slices and setelit, and forces PlayerPrefs.Save so they survive even
    /// an abrupt exit.
    /// </summary>
    public virtual void TallennaOleelliset() {
        if(!tiedotLadattu)return;
        PlayerPrefs.SetInt("Level",level);
        PlayerPrefs.SetInt("Exp",exp);
        PlayerPrefs.SetInt("Slices",slices);
        PlayerPrefs.SetInt("Setelit",setelit);
        PlayerPrefs.Save();
    }
    public virtual void AutoSave() => TallennaOleelliset();
    /// <summary>
    /// Shows the text and places the arrow for the current tutorial value; steps 4, 5 and 11 also
    /// branch on subTutorial. A value with no case does nothing.
    /// </summary>
    public virtual void Tutorial() {
        switch(tutorial) {
        case 1 :
            tutTeksti2.text = "Look at this poor fellow\ntrapped inside your device!\n<color=#968C81FF>Tap the screen to throw some coins</color>";
            tutNuoli.AloitaVilkutus(false);
            // The arrow-tracking coroutine keeps its step-1 loop running for as long as tutorial
            // stays 1.
            StartCoroutine(AloitaTutorialNuolenSaato());
            sarasvuoMainObj.SetActive(false);
            break;
        case 2 :
            tutTeksti2.text = "Some generous passers-by\nare throwing him some money.\n<color=#968C81FF>Tap the coins to collect them</color>";
            tutNuoli.Siirra(new Vector2(0,20));
            // The analytics call is delayed by 1 second through Invoke by name.
            Invoke("LahetaAnalyticsPaikka", 1f);
            break;
        case 3 :
            tutTeksti2.text = string.Format("It's time to spend some of that\nhard-earned money.\n<color=#968C81FF>Open the shop</color>");
            StartCoroutine(((OnMouse)GameObject.Find("ShopNappi").GetComponent(typeof(OnMouse))).Vilkuta(5));
            // The button positions must be computed before tutShopPos is used here; tutWorkPos and
            // tutNavigatePos for steps 6 and 8 also come from this call.
            LaskeTutorialNappienPaikat();
            tutNuoli.Siirra(tutShopPos,180);
            tutNuoli.AloitaVilkutus(false);
            StartCoroutine(AloitaTutorialNuolenSaato());
            break;
        case 4 :
            if (subTutorial == 0) {
                tutTeksti2.text = string.Format("Here you can buy all kinds\nof things and upgrades.\n<color=#968C81FF>Buy a recycling-upgrade</color>");
                // cc.pysaytetty is set for the shop sub-steps and cleared again in sub-step 2.
                cc.pysaytetty = true;
                tutNuoli.Siirra(new Vector2(-0.45f,-0.95f),0);
                StartCoroutine(AloitaTutorialNuolenSaato());
            } else if (subTutorial == 1) {
                tutTeksti2.gameObject.transform.localScale = new Vector2(0.01f,0.01f);
                tutTeksti2.text = string.Format("You're now making <color=#968C81FF>10</color> coins a minute\nwithout doing anything!");
                // (0,100) is the position used throughout when the arrow should not point at
                // anything.
                tutNuoli.Siirra(new Vector2(0,100));
                cc.pysaytetty = true;
                tutorialKauppaObjt.SetActive(true);
                // This sub-step advances by itself on the next mouse-button release.
                StartCoroutine(AloitaTutorialInputinTarkistaminen());
            } else if (subTutorial == 2) {
                tutTeksti2.gameObject.transform.localScale = new Vector2(0.01f,0.01f);
                tutTeksti2.text = string.Format("<color=#968C81FF>Now close the shop</color>");
                StartCoroutine(((OnMouse)GameObject.Find("ShopNappi").GetComponent(typeof(OnMouse))).Vilkuta(5));
                tutNuoli.Siirra(tutShopPos,180);
                tutorialKauppaObjt.SetActive(false);
                cc.pysaytetty = false;
            }
            break;
        case 5 :
            if (subTutorial == 0) {
                tutTeksti2.text = string.Format("Sometimes if you're lucky,\na powerup-balloon may appear.\n<color=#968C81FF>Wait for the powerup-balloon</color>");
                tutNuoli.Siirra(new Vector2(0,41),0);
            } else if (subTutorial == 1) {
                tutTeksti2.text = string.Format("Rush hour!\nLots of people move around\nthe streets during the rush hour");
                tutNuoli.Siirra(new Vector2(0,40));
            }
            break;
        case 6 :
            // subTutorial is cleared on entering step 6, so leftovers from step 5 do not carry
            // into later branched steps.
            subTutorial = 0;
            tutTeksti2.text = string.Format("Now it's time to change the scenery...\n<color=#968C81FF>Push the left navigation button</color>");
            StartCoroutine(((OnMouse)GameObject.Find("NuoliVasen").GetComponent(typeof(OnMouse))).Vilkuta(5));
            tutNuoli.Siirra(tutNavigatePos);
            StartCoroutine(AloitaTutorialNuolenSaato());
            break;
        case 7 :
            tutTeksti2.gameObject.transform.localScale = new Vector2(0.009f,0.009f);
            tutTeksti2.text = "Because it is time to start\nyour own company! Thankfully\nproperties are cheap around here\n<color=#968C81FF>Found Change Inc.</color>";
            tutNuoli.Siirra(new Vector2(-40,0.12f));
            cc.pysaytetty = true;
            StartCoroutine(AloitaTutorialNuolenSaato());
            break;
        case 8 :
            tutTeksti2.gameObject.transform.localScale = new Vector2(0.01f,0.01f);
            tutTeksti2.text = string.Format("To really make your business\nflourish you need lots of..\n<color=#968C81FF>Open work menu</color>");
            tutNuoli.Siirra(tutWorkPos,180);
            break;
        case 9 :
            tutTeksti2.gameObject.transform.localScale = new Vector2(0.0092f,0.0092f);
            tutTeksti2.text = string.Format("WORKERS!! They come in\nall sizes and professions\nand there are new ones available daily.\n<color=#968C81FF>Hire your first free worker</color>");
            tutNuoli.Siirra(new Vector2(-37.79f,-0.369f),0);
            ((Transform)tutNuoli.gameObject.GetComponent(typeof(Transform))).position = new Vector3(-37.79f,-0.369f,-10.53f);
            tutNuoli.AsetaSortingLayer("Default");
            cc.pysaytetty = false;
            StartCoroutine(AloitaTutorialNuolenSaato());
            break;
        case 10 :
            tutTeksti2.text = string.Format("You didn't buy him to watch\nhim sit around. Right?\n<color=#968C81FF>Assign a work task for your worker</color>");
            ((Transform)tutNuoli.gameObject.GetComponent(typeof(Transform))).parent = null;
            tutNuoli.AsetaSortingLayer("Default");
            ((Transform)tutNuoli.gameObject.GetComponent(typeof(Transform))).position = new Vector3(-40,-0.53f,-10.53f);
            StartCoroutine(AloitaTutorialNuolenSaato());
            break;
        case 11 :
            if (subTutorial == 0) {
                tutTeksti2.gameObject.transform.localScale = new Vector2(0.01f,0.01f);
                tutTeksti2.text = string.Format("Workers get their work done\neven if you're away from this game.\n<color=#968C81FF>Wait for {0} to arrive</color>",tutorialNimi);
                tutNuoli.Siirra(new Vector2(-40,40));
                tutNuoli.AsetaSortingLayer("Layer1");
            } else if (subTutorial == 1) {
                tutTeksti2.gameObject.transform.localScale = new Vector2(0.009f,0.009f);
                tutTeksti2.text = string.Format("There's no time to waste now! Virtual\ncards make all your dreams come true!\n<color=#968C81FF>Skip {0}'s work for one virtual card</color>",tutorialNimi);
                StartCoroutine(AloitaTutorialNuolenSaato());
                // Gives one virtual card if the player has none, so the skip this step asks for
                // can be paid.
                if (setelit == 0)LisaaSeteli(1);
            }
            break;
        // Ends the tutorial: tutorial becomes 50 and is stored, tiedotLadattu is set so saving
        // works from here on, and the prefs are flushed before the follow-up rewards and timers
        // start.
        case 12 :
            tutTeksti2.gameObject.transform.localScale = new Vector2(0.01f,0.01f);
            AvaaIkkuna("You have completed\nthe tutorial!");
            StartCoroutine(LisaaSiivuAnimaatio(2500,4));
            tutorial = 50;
            PlayerPrefs.SetInt("Tutorial",50);
            tiedotLadattu = true;
            PlayerPrefs.Save();
            tutBoksiObj.SetActive(false);
            Destroy(GameObject.Find("TutorialSormi"));
            SoitaAani(6);
            StartCoroutine(AvaaDailyRewards(0));
            AsetaAchievement(6);
            // The first task is rolled after a random delay from 60 to 300 seconds.
            Invoke("ArvoTask", Random.Range(60f,300f));
            Invoke("LahetaAnalyticsPaikka", 1f);
            StartCoroutine(sIhmiset.AloitaNopeampiKiesinLahetys());
            // SarasvuoObjPaalle runs 300 seconds later; step 1 hid sarasvuoMainObj.
            Invoke("SarasvuoObjPaalle", 300);
            break;
        case 13 :
            tutTeksti2.text = "Here you can buy/change your clothes.\nBuy something new.";
            break;
        case 14 :
            tutTeksti2.text = "Now tap the back-button.";
            break;
        // A second completion path that also stores tutorial 50 and saves, but does not set
        // tiedotLadattu.
        case 15 :
            AvaaIkkuna("You have completed\nthe tutorial!");
            AvaaHuoneObjektit(false);
            LisaaSiivu(2500,Vector3.zero,4);
            tutorial = 50;
            PlayerPrefs.SetInt("Tutorial",50);
            PlayerPrefs.Save();
            Destroy(GameObject.Find("TutorialTausta"));
            GameObject.Find("Satunnaisuutta").GetComponent<Satunnaisuutta>().ArvoRuokalista();
            SoitaAani(6);
            StartCoroutine(AvaaDailyRewards(0));
            Invoke("ArvoTask", Random.Range(60f,300f));
            break;
        }
    }
    /// <summary>
    /// Example: from (4,0) the first branch gives (3,1) and the shared increment gives (4,1); (4,1)
    /// becomes (4,2); (4,2) resets sub to 0 and becomes (5,0); (5,0) becomes (5,1); (5,1) matches
    /// no branch and becomes (6,1); (11,0) becomes (11,1); (11,1) becomes (12,0).
    /// </summary>
    public virtual void SeuraavaVaihde() {
        if ((tutorial == 4 || tutorial == 5 || tutorial == 11 || tutorial == 12) && subTutorial == 0) {
            tutorial--;
            subTutorial++;
        } else if (tutorial == 4 && subTutorial == 1) {
            tutorial--;
            subTutorial++;
        } else if (tutorial == 11 && subTutorial == 1) {
            subTutorial = 0;
        } else if (tutorial == 4 && subTutorial == 2) {
            subTutorial = 0;
        }
        tutorial++;
        // The on-screen step counter shows the new value over 11, such as "5|11".
        GameObject.Find("tutTekstia").GetComponent<TextMesh>().text = tutorial + "|11";
        Tutorial();
        SoitaAani(7);
        // The box is moved down only while the tutorial is still running; after step 12 tutorial
        // is already 50.
        if (tutorial < 50)tutBoksi.SiirraAlas();
    }
    public virtual void SeuraavaVaihdeViiveella(float viive) => Invoke("SeuraavaVaihde",viive);
    /// <summary>
    /// Polls YNVastaus each frame until the yes/no window answers; 1 leaves without buying, and any
    /// other answer tries to pay 99 coins.
    /// </summary>
    public virtual IEnumerator OstaTyopaikka() {
        AvaaIkkunaYN("Found Change Inc.\nfor 99 coins?");
        while (YNVastaus == 0)yield return new WaitForSeconds(0);
        if (YNVastaus == 1)yield break;
        if (slices >= 99) {
            slices -= 99;
            LisaaRahaaKaytetty(99);
            PaivitaTekstit();
            ((OnMouse)GameObject.Find("perustayritys").GetComponent(typeof(OnMouse))).StopCoroutine("Vilkuta");
            GameObject.Find("TyopaikkaMyytavana").SetActive(false);
            SeuraavaVaihde();
            SoitaAani(17);
        } else {
            AvaaIkkuna("You don't have\nenough Coins\nto do that.");
        }
    }
    /// <summary>
    /// The loops run in a fixed order and each lasts only while tutorial has its value, so an
    /// instance skips loops for steps already passed. It goes on to a later loop only if the new
    /// step value appears further down this order; otherwise it ends and the next step starts a new
    /// one.
    /// </summary>
    public virtual IEnumerator AloitaTutorialNuolenSaato() {
        while (tutorial == 11) {
            if(ikkunatila==IkkunaTilat.eiMikaan){
                tutNuoli.Siirra(new Vector3(-41.606f,0.384f,-2));
            } else if (ikkunatila==IkkunaTilat.Tyohuone) {
                // Camera Y is added in the work room and modal window so the arrow follows the
                // vertical camera position.
                tutNuoli.Siirra(new Vector2(-39.187f,-1.569f + cc.HaeKameranPaikkaY()));
            } else if (ikkunatila==IkkunaTilat.ModalWindow) {
                tutNuoli.Siirra(new Vector2(-41.194f,-1.9f + cc.HaeKameranPaikkaY()));
            } else {
                tutNuoli.Siirra(new Vector2(0,100));
            }
            // WaitForSeconds(0) lets each loop re-check the window state about once per frame; the
            // step-1 loop waits 0.5 s instead.
            yield return new WaitForSeconds(0);
        }
        while (tutorial == 10) {
            if(ikkunatila==IkkunaTilat.eiMikaan){
                tutNuoli.Siirra(new Vector3(-41.606f,0.384f,-2));
            } else if (ikkunatila==IkkunaTilat.Tyohuone) {
                ((Transform)tutNuoli.gameObject.GetComponent(typeof(Transform))).position = new Vector3(-40,-0.53f + cc.HaeKameranPaikkaY(),-10.53f);
            }
            yield return new WaitForSeconds(0);
        }
        while (tutorial == 9) {
            if (ikkunatila == IkkunaTilat.ModalWindow) {
                tutNuoli.Siirra(new Vector2(-41.194f,-1.9f));
                tutNuoli.AsetaSortingLayer("Layer1");
            } else if (tutNuoli.HaeSortingLayer() == "Layer1")tutNuoli.Siirra(new Vector2(0,100));
            yield return new WaitForSeconds(0);
        }
        while (tutorial == 4 && subTutorial == 0) {
            if(ikkunatila==IkkunaTilat.eiMikaan){
                tutNuoli.Siirra(new Vector2(0,100));
            } else if(ikkunatila==IkkunaTilat.Kauppa){
                tutNuoli.Siirra(new Vector2(-0.45f,-0.95f));
            } else if (ikkunatila==IkkunaTilat.ModalWindow) {
                tutNuoli.Siirra(new Vector2(-1.194f,-1.9f));
            }
            yield return new WaitForSeconds(0);
        }
        while (tutorial == 6) {
            if(ikkunatila == IkkunaTilat.eiMikaan){
                tutNuoli.Siirra(tutNavigatePos);
            } else {
                tutNuoli.Siirra(new Vector2(0,100));
            }
            yield return new WaitForSeconds(0);
        }
        while (tutorial == 7) {
            if(ikkunatila == IkkunaTilat.eiMikaan){
                tutNuoli.Siirra(new Vector2(-40,-0.221f));
            } else if (ikkunatila == IkkunaTilat.ModalWindow) {
                tutNuoli.Siirra(new Vector2(-41.194f,-1.9f));
            } else {
                tutNuoli.Siirra(new Vector2(0,100));
            }
            yield return new WaitForSeconds(0);
        }
        while (tutorial == 3) {
            if(ikkunatila == IkkunaTilat.eiMikaan){
                tutNuoli.Siirra(tutShopPos,180);
            } else {
                tutNuoli.Siirra(new Vector2(0,100));
            }
            yield return new WaitForSeconds(0);
        }
        while (tutorial == 1) {
            if(ikkunatila == IkkunaTilat.eiMikaan){
                tutNuoli.Siirra(new Vector2(0.52f,-2.48f));
            } else {
                tutNuoli.Siirra(new Vector2(0,100));
            }
            yield return new WaitForSeconds(0.5f);
        }       
    }
    /// <summary>
    /// Waits 0.5 s first, so a release in that first half second does not count, then polls every
    /// frame for a left-button release.
    /// </summary>
    public virtual IEnumerator AloitaTutorialInputinTarkistaminen() {
        yield return new WaitForSeconds(0.5f);
        while (!Input.GetMouseButtonUp(0))yield return null;
        SeuraavaVaihde();
    }
    /// <summary>
    /// Example: a shop button at (1,-2) gives tutShopPos (1,-1.6) and tutWorkPos (-39,-1.6); the
    /// navigate arrow point is 0.4 below the left button.
    /// </summary>
    public virtual void LaskeTutorialNappienPaikat() {
        tutShopPos = ((Transform)GameObject.Find("ShopNappi").GetComponent(typeof(Transform))).position + new Vector3(0.0f,0.4f);
        tutWorkPos = new Vector2(tutShopPos.x - 40,tutShopPos.y);
        tutNavigatePos = ((Transform)GameObject.Find("NuoliVasen").GetComponent(typeof(Transform))).position - new Vector3(0.0f,0.4f);
    }
    /// <summary>
    /// task[0]'s goal is 500 with chance 1/3, else 700 with chance 2/9, else 300. Tasks 1 and 5
    /// scale by vaihtoCoinsKertoimet for the current environment level, may be raised by 1.3 or 1.6
    /// with the same chances, and are then rounded up to a multiple of 10, so a truncated 1439
    /// becomes 1440.
    /// </summary>
    public virtual void AlustaTaskit() {
        task[0].paaty = 300;
        if(Random.Range(0,3)==0)task[0].paaty = 500;
        else if(Random.Range(0,3)==0)task[0].paaty = 700;
        task[1].paaty = 900*vaihtoCoinsKertoimet[ymparistolevel];
        if(Random.Range(0,3)==0)task[1].paaty = (int)(task[1].paaty*1.3f);
        else if(Random.Range(0,3)==0)task[1].paaty = (int)(task[1].paaty*1.6f);
        while(task[1].paaty%10 != 0)task[1].paaty = task[1].paaty + 1;
        // With no own workers tehtavanNimi stays null and task[4].nimi is left unchanged; ArvoTask
        // never picks task 4 in that case.
        string tehtavanNimi = null;
        if(tc.iOmat.Count>0){
            var rndTehtava = tc.ArvoOmienTyotehtavista();
            tehtavanNimi = tc.HaeAmmatinTietynTehtavanNimi(rndTehtava.ammatti,rndTehtava.tehtava);
            tyoTaskAmmatti = rndTehtava.ammatti;
            tyoTaskTehtava = rndTehtava.tehtava;
            task[4].nimi = tehtavanNimi;
        }

        task[5].paaty = 3200*vaihtoCoinsKertoimet[ymparistolevel];
        if(Random.Range(0,3)==0)task[5].paaty = (int)(task[5].paaty*1.3f);
        else if(Random.Range(0,3)==0)task[5].paaty = (int)(task[5].paaty*1.6f);
        while(task[5].paaty%10 != 0)task[5].paaty = task[5].paaty + 1;
        // Goals are formatted with MuotoileRaha; tasks 2 and 3 get no numeric goal here.
        task[0].kysymys = string.Format("Hello, \nthis is the king speaking.\nI'm worried about our\ncity's disadvantaged.\n\nCould you help them by\nthrowing <color=#aba092>{0} coins</color>?",MuotoileRaha(task[0].paaty));
        task[1].kysymys = string.Format("Hi, my friend thinks that\nthe people here are not\ngenerous anymore.\n\nCan you prove him wrong\nby collecting <color=#aba092>{0} coins</color>\nfrom the street?",MuotoileRaha(task[1].paaty));
        task[2].kysymys = string.Format("People are saying that\nthey keep losing their money\non our scratch card, 'crdit'.\n\nProve them wrong and\nwe'll award you.");
        task[3].kysymys = string.Format("My son has spent all\nday long playing that\nstupid game in the library.\n\nMaybe if you beat him\nin that game, he'd quit\nplaying for a while.");
        task[4].kysymys = string.Format("We've done some research\nin the city council concerning\nthe services of high demand.\n\nEspecially we'd need now some\n'<color=#aba092>{0}</color>'",tehtavanNimi);
        task[5].kysymys = string.Format("Wow! There's a rumor\ngoing 'round that you\nreally can make some money.\n\nCan you make <color=#aba092>{0} coins?</color>",MuotoileRaha(task[5].paaty));
    }
    /// <summary>
    /// While elokuvaKaynnissa is set, the roll is retried every 45 seconds. Otherwise a draw is
    /// repeated until it is not the previous task, not task 3 once PongKerrat is at least 3, and
    /// not task 4 without own workers. While "Taskeja" is 0, only task 0 or 5 is accepted, and that
    /// second loop does not check the previous task.
    /// </summary>
    public virtual void ArvoTask() {
        if (elokuvaKaynnissa)Invoke("ArvoTask",45);
        else {
            AlustaTaskit();
            int edellinenTask = PlayerPrefs.GetInt("EdellinenTask");
            arvottuTask = Random.Range(0,task.Length);
            while (arvottuTask == edellinenTask || ((arvottuTask == 3 && PlayerPrefs.GetInt("PongKerrat") >= 3 || (arvottuTask == 4 && tc.iOmat.Count == 0))))arvottuTask = Random.Range(0,task.Length);
            if (PlayerPrefs.GetInt("Taskeja",0) == 0)while (arvottuTask != 0 && arvottuTask != 5)arvottuTask = Random.Range(0,task.Length);
            taskObj.SetActive(true);
            taskSprite.sprite = rndSpritet[4];
            PlayerPrefs.SetInt("EdellinenTask",arvottuTask);
            SoitaAani(13);
        }
    }
    /// <summary>
    /// Taps are ignored when the camera X is below -80 or during BegChat; with no active task
    /// (nTask below 0) the task is offered, otherwise the current one is viewed.
    /// </summary>
    public virtual void TaskObjPainettu() {
        if (cc.HaeKameranPaikkaX()< - 80 || paikkatila == PaikkaTilat.BegChat)return;
        if(nTask < 0) StartCoroutine(AloitetaankoTask());
        else StartCoroutine(TarkasteleTaskia());
    }
    /// <summary>
    /// Opens the quest window and waits for taskVastaus to change from 0; 1 gives up the active
    /// task through TaskEpaonnistui, any other answer just closes the view. The window state is
    /// restored by assignment, not through VaihdaIkkunaTila.
    /// </summary>
    public virtual IEnumerator TarkasteleTaskia() {
        Invoke("VaihdaTaskMalliAjastuksella",0.01f);
        tempIkkunatila = ikkunatila;
        VaihdaIkkunaTila(IkkunaTilat.QuestIkkuna);
        taskGrafiikat.SetActive(true);
        taskVastaus = 0;
        while (taskVastaus == 0)yield return new WaitForSeconds(0);
        ikkunatila = tempIkkunatila;
        if(taskVastaus == 1) { //epäonnistuminen
            taskGrafiikat.SetActive(false);
            taskMalli.SetActive(false);
            taskTeksti.text = string.Empty;
            TaskEpaonnistui();
            yield break;
        }
        taskGrafiikat.SetActive(false);
        taskMalli.SetActive(false);
        taskTeksti.text = string.Empty;
    }
    /// <summary>
    /// Answer 1 declines: all task objects are hidden and a new roll is scheduled after
    /// ArvoTaskinAika. Any other answer makes arvottuTask the active nTask, zeros its points, takes
    /// rahaaKaytetty plus slices as the baseline in edellisetTaskPisteet and empties the meter.
    /// </summary>
    public virtual IEnumerator AloitetaankoTask() {
        Invoke("VaihdaTaskMalliAjastuksella",0.01f);
        tempIkkunatila = ikkunatila;
        VaihdaIkkunaTila(IkkunaTilat.QuestIkkuna);
        taskGrafiikat.SetActive(true);
        taskVastaus = 0;
        while (taskVastaus == 0)yield return new WaitForSeconds(0);
        ikkunatila = tempIkkunatila;
        if(taskVastaus == 1) {
            taskMalli.SetActive(false);
            taskTeksti.text = string.Empty;
            taskMittariObj.SetActive(false);
            taskGrafiikat.SetActive(false);
            taskObj.SetActive(false);
            Invoke("ArvoTask",ArvoTaskinAika());
            yield break;
        }
        taskMalli.SetActive(false);
        taskGrafiikat.SetActive(false);
        taskTeksti.text = string.Empty;
        taskMittariObj.SetActive(true);
        taskSprite.sprite = rndSpritet[5];
        nTask = arvottuTask;
        nTaskPisteet = 0;
        edellisetTaskPisteet = rahaaKaytetty+slices;
        taskMittari.AsetaPituus(0);
    }
    /// <summary>
    /// Dresses the model with the rolled task's clothing code and shows its question; invoked 0.01
    /// s after the quest window opens.
    /// </summary>
    public virtual void VaihdaTaskMalliAjastuksella() {
        taskMalli.SetActive(true);
        ((Ihminen)taskMalli.GetComponent(typeof(Ihminen))).VaihdaVaatteetKoodilla(task[arvottuTask].vKoodi);
        taskTeksti.text = string.Empty + task[arvottuTask].kysymys;
    }
    public virtual void TaskPiste() => TaskPiste(1);
    /// <summary>
    /// Ignored with no active task or negative points. Example: paaty 300, 150 points fill the
    /// meter to 0.5, and reaching 300 starts TaskSuoritettu; the 1f forces float division.
    /// </summary>
    public virtual void TaskPiste(int pisteet) {
        if(nTask<0)return;
        if (pisteet < 0)return;
        nTaskPisteet += pisteet;
        taskMittari.AsetaPituus(nTaskPisteet*1f/task[nTask].paaty);
        if(nTaskPisteet >= task[nTask].paaty)StartCoroutine(TaskSuoritettu());
    }
    /// <summary>
    /// Hides the meter and task object, clears nTask to -1 so a tap offers a new task, and
    /// schedules the next roll.
    /// </summary>
    public virtual void TaskEpaonnistui() {
        taskMittariObj.SetActive(false);
        taskObj.SetActive(false);
        nTask = -1;
        Invoke("ArvoTask",ArvoTaskinAika());
    }
}
