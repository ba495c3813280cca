/*
 * Runs the garage tutorial steps, queues and shows modal message windows, toggles the scroll menu
 * and its sub-views, moves the camera between locations and spawns floating texts for
 * PeliController. A window request goes through the AvaaIkkuna coroutine, which waits on
 * ikkunaAuki and then starts Ikkuna; Ikkuna waits for further camera and overlay conditions before
 * showing, and SuljeIkkuna undoes what it set. A yes/no answer is kept in YNVastaus (0 pending, 1
 * No, 2 Yes), which OstaVarastoTavara polls after AvaaIkkunaYN. Closing the "Garage unlocked!"
 * window calls VarastoTutorial again, which chains tutorial step 0 to step 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PeliController : MonoBehaviour
{
    /// <summary>
    /// The counter is incremented before the switch, so case 0 runs only when the stored value was
    /// -1. Traced: -1 becomes 0 and opens "Garage unlocked!"; closing that window makes SuljeIkkuna
    /// call this again, giving 1 (hint box and double-tap object); the next call gives 2 (welcome
    /// message, box hidden); the next gives 3, which sets the rating flags and jumps to 50. Later
    /// calls give 51, 52 and so on, which match no case.
    /// </summary>
    [HideInInspector]
    public void VarastoTutorial()
    {

        varastoTutorial += 1;

        // Steps 1 and 2 both clear tutTekstia, show and move the box and call SoitaAani(7); step 2
        // then hides the box again in its case below.
        if (varastoTutorial >= 1 && varastoTutorial <= 2)
        {
            // alkaistaan tuplaklikkauksen näyttö
            tutBoksiObj.SetActive(true);
            ((TextMesh)GameObject.Find("tutTekstia").GetComponent(typeof(TextMesh))).text = String.Empty;

            tutBoksi.SiirraAlas();
            SoitaAani(7);
        }

        switch (varastoTutorial)
        {
            case 0: //  avataan varastomenu UI ensin
                AvaaIkkuna("Garage unlocked!", rndSpritet[14]);
                VaihdaVarastoMenuNappi();
                break;
            case 1:
                tutTeksti2.text = "Go to your garage from the menu or\ndouble tap the right arrow";
                varasto.tuplaklikkiObj.SetActive(true);
                break;
            case 2:
                tutTeksti2.text = string.Empty;
                tutBoksiObj.SetActive(false);
                StartCoroutine(GeneerinenIkkuna.Viesti("Welcome to your garage!",
                    "You can buy all kinds of stuff to it.\nMake it the coolest garage around!",
                    7f));
                varasto.tuplaklikkiObj.SetActive(false);
                break;
            case 3: // otetaan tutorial pois

                // The rating flags are set only when peliRatettu is 0 or 1.
                if (peliRatettu == 0 || peliRatettu == 1)
                {
                    sIhmiset.rahasakkiSeuraavasta = true;
                    rateRahasakki = true;
                }
                // 50 lies past every case, so the tutorial stays finished however often this is
                // called again.
                varastoTutorial = 50;
                break;
        }
        // Saved on every call, including calls past the last step, so the stored value always
        // matches the in-memory counter.
        PlayerPrefs.SetInt("VarastoTutorial", varastoTutorial);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Puts varastomenuSprite on the menu button and enables varastomenuBc; called from tutorial
    /// step 0.
    /// </summary>
    [HideInInspector]
    public void VaihdaVarastoMenuNappi()
    {
        // vaihdetaan menunapin kuva
        ((SpriteRenderer)varastomenuBc.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = varastomenuSprite;

        varastomenuBc.enabled = true;

    }

    /// <summary>
    /// Opening and closing are mirrors: the preview UI is shown while the exit and start-preview
    /// buttons are hidden, and the reverse on close. subGUI1 is hidden in both directions. Opening
    /// builds the preview and sets window state VarastoKauppa; closing ends the preview and sets
    /// eiMikaan.
    /// </summary>
    [HideInInspector]
    public void AvaaTarkasteluIkkuna(bool avaa)
    {
        tarkasteluIkkunaUI.SetActive(avaa);

        subGUI1.SetActive(false);

        decoratePreviewObj.SetActive(avaa);
        varastoPoistuObj.SetActive(!avaa);
        varastoAloitaTarkasteluObj.SetActive(!avaa);

        if (avaa)
        {
            varasto.RakennaTarkasteluIkkuna();
            VaihdaIkkunaTila(IkkunaTilat.VarastoKauppa);
        }
        else
        {
            varasto.LopetaTarkastelu();
            VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
        }
    }

    /// <summary>
    /// Forwards the direction to varasto unchanged.
    /// </summary>
    [HideInInspector]
    public void VaihdatarkasteltavaTavara(bool eteenpain)
    {
        varasto.VaihdatarkasteltavaTavara(eteenpain);
    }

    /// <summary>
    /// Forwards the category index to varasto unchanged.
    /// </summary>
    [HideInInspector]
    public void VaihdaVarastoKategoria(int uusiK)
    {
        varasto.VaihdatarkasteltavaKategoria(uusiK);
    }

    /// <summary>
    /// Does nothing while paikkatila is BegChat, in either direction.
    /// </summary>
    [HideInInspector]
    public void AvaaAutoIkkuna(bool avaa)
    {
        if (paikkatila == PaikkaTilat.BegChat) return;

        varastoAutoIkkunaObj.SetActive(avaa);

        varastoPoistuObj.SetActive(!avaa);
        varastoAloitaTarkasteluObj.SetActive(!avaa);

        if (avaa)
        {
            // The window is built in a coroutine, so the window state below is set before the
            // build has finished.
            StartCoroutine(varasto.RakennaAutoIkkuna());

            VaihdaIkkunaTila(IkkunaTilat.VarastoAutoIkkuna);

        }
        else VaihdaIkkunaTila(IkkunaTilat.eiMikaan);

    }

    /// <summary>
    /// Four guards run in order: BegChat location, car not ready, and an animation already running.
    /// A car that is not ready gets a window with the remaining time formatted by tc.LaskeAika. The
    /// elokuvaKaynnissa flag stops a second animation from starting and is cleared only in
    /// LopetaAutoAnimaatio.
    /// </summary>
    [HideInInspector]
    public IEnumerator AloitaAutoAnimaatio()
    {
        if (paikkatila == PaikkaTilat.BegChat) yield break;

        if (!varasto.VoidaankoAloittaaAutomatka())
        {
            AvaaIkkuna("Car is not ready!\nPlease wait " + tc.LaskeAika(varasto.HaeAutoaikaJaljella()));
            yield break;
        }

        if (elokuvaKaynnissa) yield break;

        elokuvaKaynnissa = true;

        yield return new WaitForSeconds(0.1f);

        // The prefab is placed at x = -200 with the controller's rotation, and its Kaynnista
        // coroutine is started by name on AutoSceneManager.
        GameObject instance = Instantiate(ajeluPrefab, new Vector3(-200, 0, 0), transform.rotation);
        AutoSceneManager autoSceneManager = (AutoSceneManager)instance.GetComponent(typeof(AutoSceneManager));
        autoSceneManager.StartCoroutine("Kaynnista");

        TaskObjPaalle(false);
    }

    /// <summary>
    /// Ends the animation started by AloitaAutoAnimaatio: clears the running flag, closes the car
    /// window, returns the camera to the garage and shows task objects again. The trip is then
    /// marked done, and the reward is read after that, granted as exp and reported in a window.
    /// </summary>
    [HideInInspector]
    public void LopetaAutoAnimaatio()
    {
        elokuvaKaynnissa = false;

        // suljetaan ikkuna ja kameran vaihto
        AvaaAutoIkkuna(false);
        SiirraKamera("Varasto");

        TaskObjPaalle(true);

        varasto.AutomatkaValmis();

        int palkinto = varasto.HaeNPalkinto();

        LisaaExp(palkinto);

        AvaaIkkuna("You received " + MuotoileRaha(palkinto) + " exp!");
    }

    /// <summary>
    /// Buys the previewed decoration after a yes/no prompt. Items already opened are ignored. The
    /// price decides the currency: up to 2000 is paid in Virtual Cards from setelit, above that in
    /// coins from slices. Only a payment that goes through reaches OnSisustusOstettu and the sound;
    /// a No answer or a shortfall ends the coroutine first.
    /// </summary>
    [HideInInspector]
    public IEnumerator OstaVarastoTavara()
    {
        VarastoSisustus tavara = varasto.HaeTarkasteltavaSisustus();

        if (tavara.avattu) yield break;

        int hinta = tavara.hinta;
        // For example, a price of 1500 is charged as 1500 Virtual Cards, while 2500 is charged as
        // 2500 coins.
        bool onkoVC = hinta <= 2000;

        if (!onkoVC)
            AvaaIkkunaYN("Buy " + tavara.nimi + "\nfor " + MuotoileRaha(hinta) + " coins?");
        else
            AvaaIkkunaYN("Buy " + tavara.nimi + "\nfor " + MuotoileRaha(hinta) + " Virtual Cards?");

        // Spins every frame until AsetaYNVastaus sets 1 (No) or 2 (Yes).
        while (YNVastaus == 0)
            yield return new WaitForSeconds(0);

        // 1 is the value AsetaYNVastaus writes for No.
        if (YNVastaus == 1) yield break;

        if (!onkoVC)
            if (slices >= hinta)
            {
                slices -= hinta;

                // Coin spending goes through LisaaRahaaKaytetty, while Virtual Card spending is
                // added to vcKaytetty directly below; both totals feed the statistics view and
                // achievements.
                LisaaRahaaKaytetty(hinta);

                PaivitaTekstit();
                TallennaOleelliset();
            }
            else
            {
                AvaaIkkuna("You don't have\nenough coins\nto buy that.");
                yield break;
            }
        else
        {
            if (setelit >= hinta)
            {
                setelit -= hinta;
                vcKaytetty += hinta;
                PaivitaTekstit();
                TallennaOleelliset();
            }
            else
            {
                // A Virtual Card shortfall hands off to HankiLisaaVC with the price instead of
                // showing a plain message, and the item is not bought here.
                StartCoroutine(HankiLisaaVC(hinta));
                yield break;
            }
        }

        varasto.OnSisustusOstettu();
        SoitaAani(1);

    }

    /// <summary>
    /// Only an item already opened can be placed; otherwise nothing happens.
    /// </summary>
    [HideInInspector]
    public void VaihdaVarastoTavara()
    {
        VarastoSisustus tavara = varasto.HaeTarkasteltavaSisustus();

        if (!tavara.avattu) return;

        varasto.VaihdaSisustus();
    }

    [HideInInspector]
    public IEnumerator AvaaIkkuna(string teksti, string nappiTeksti, bool YN, Sprite iSprite)
    {
        // A yes/no answer is cleared when its window is queued, so that the caller waiting on
        // YNVastaus does not read an earlier answer while this window is held back.
        if (YN) YNVastaus = 0;

        // odotetaan että edellinen ikkuna suljetaan
        while (ikkunaAuki)
            yield return new WaitForSeconds(0);

        // Ikkuna runs as its own coroutine and checks ikkunaAuki again, since two queued windows
        // can both leave the loop above once the flag clears.
        StartCoroutine(Ikkuna(teksti, nappiTeksti, YN, iSprite));
    }

    #region Ikkuna

    /// <summary>
    /// A single non-overloaded entry that forwards to AvaaIkkuna(string).
    /// </summary>
    [HideInInspector]
    public void AvaaIkkunaWrapper(string teksti)
    {
        AvaaIkkuna(teksti);
    }

    /// <summary>
    /// Overloads below fill in defaults: "Continue" as button text, no sprite, and YN false or
    /// true.
    /// </summary>
    [HideInInspector]
    public void AvaaIkkuna(string teksti, string nappiTeksti)
    {
        StartCoroutine(AvaaIkkuna(teksti, nappiTeksti, false, null));
    }

    [HideInInspector]
    public void AvaaIkkuna(string teksti, Sprite iSprite)
    {
        StartCoroutine(AvaaIkkuna(teksti, "Continue", false, iSprite));
    }

    [HideInInspector]
    public void AvaaIkkuna(string teksti)
    {
        StartCoroutine(AvaaIkkuna(teksti, "Continue", false, null));
    }

    [HideInInspector]
    public void AvaaIkkunaYN(string teksti, string nappiTeksti)
    {
        StartCoroutine(AvaaIkkuna(teksti, nappiTeksti, true, null));
    }

    [HideInInspector]
    public void AvaaIkkunaYN(string teksti, Sprite iSprite)
    {
        StartCoroutine(AvaaIkkuna(teksti, "Yes,No", true, iSprite));
    }

    [HideInInspector]
    public void AvaaIkkunaYN(string teksti)
    {
        StartCoroutine(AvaaIkkuna(teksti, "Yes,No", true, null));
    }

    /// <summary>
    /// Shows one window once three waits pass in order: a room, camera and huoneObject condition
    /// polled every 0.2 s, a camera x below -110, then any open window, task graphics or rewards
    /// box. It then places the tutorial arrow for certain tutorial steps, activates isoCollider and
    /// the UI block panel, saves the current window state, fills text, sprite and buttons, and
    /// starts ikkunaLC.
    /// </summary>
    [HideInInspector]
    public IEnumerator Ikkuna(string teksti, string nappiTeksti, bool YN, Sprite iSprite)
    {
        // varmistetaan että se ei peitä tutorialien
        while ((tc.HaeNHuoneTila() == 3 && cc.HaeKameranPaikkaX() == -40f && huoneObject.activeInHierarchy))
            yield return new WaitForSeconds(0.2f);

        // The Pong, BegChat and Stacker branches of SiirraKamera pass x = -120 to
        // cc.AsetaKameranPaikka, which is below this limit.
        while (cc.HaeKameranPaikkaX() < -110f)
            yield return new WaitForSeconds(0);

        // Task graphics and the rewards box must close first so the window never stacks over them,
        // and a window held back here with another waits for that one to close.
        while (ikkunaAuki || taskGrafiikat.activeInHierarchy || RewardsLaatikko.activeInHierarchy)
            yield return new WaitForSeconds(0);

        if (tutorial == 4 && subTutorial == 0)
            tutNuoli.Siirra(new Vector2(-1.194f, -1.9f), 0f);
        else if (tutorial == 7 || tutorial == 9 || tutorial == 11) tutNuoli.Siirra(new Vector2(-41.194f, -1.9f), 0f);

        isoCollider.SetActive(true);

        AvaaUIBlockPanel(true);

        // Must be saved before the state is switched to ModalWindow, since SuljeIkkuna restores
        // tempIkkunatila when the window closes.
        tempIkkunatila = ikkunatila;
        VaihdaIkkunaTila(IkkunaTilat.ModalWindow);

        // Set only after all waits, so any other window held back in the queue keeps waiting until
        // SuljeIkkuna clears it.
        ikkunaAuki = true;

        ikkuna.SetActive(true);

        ikTeksti.text = teksti;
        ikSprite.sprite = iSprite;

        // With a sprite the text transform is raised to y 1.02266, without one it sits at 0.4; x
        // and z are kept.
        if (iSprite == null)
            ikTr.localPosition =
                new Vector3(ikTr.localPosition.x, 0.4f, ikTr.localPosition.z);
        else
            ikTr.localPosition =
                new Vector3(ikTr.localPosition.x, 1.02266f, ikTr.localPosition.z);

        if (!YN)
        {
            YNNapit.SetActive(false);
            continueNappi.SetActive(true);

            ikNappi.text = nappiTeksti;

        }
        else
        {

            // Cleared again at display time, so a caller polling YNVastaus sees 0 until this
            // window is answered, even if an answer was written while it was queued.
            YNVastaus = 0;

            continueNappi.SetActive(false);
            YNNapit.SetActive(true);

        }

        ikkunaLC.Kaynnista();
    }

    /// <summary>
    /// Undoes what Ikkuna set: resets ikkunaLC, hides the window, clears ikkunaAuki, deactivates
    /// isoCollider and the block panel, and restores the state saved in tempIkkunatila.
    /// </summary>
    [HideInInspector]
    public void SuljeIkkuna()
    {
        ikkunaLC.AsetaAlkuun();

        ikkuna.SetActive(false);

        ikkunaAuki = false;
        isoCollider.SetActive(false);

        AvaaUIBlockPanel(false);
        VaihdaIkkunaTila(tempIkkunatila);


        // Compares the shown text, so only the exact "Garage unlocked!" window moves the garage
        // tutorial from step 0 to step 1.
        if (varastoTutorial == 0 && ikTeksti.text == "Garage unlocked!")
            VarastoTutorial();
    }

    /// <summary>
    /// Replaces the text of the window already showing, without reopening it; SuljeIkkuna's
    /// tutorial check reads this same text.
    /// </summary>
    [HideInInspector]
    public void PaivitaIkkunaTeksti(string teksti)
    {
        ikTeksti.text = teksti;
    }

    [HideInInspector]
    public bool OnkoIkkunaAuki()
    {
        return ikkunaAuki;
    }

    /// <summary>
    /// Writes 2 for Yes and 1 for No, then closes the window; a coroutine polling YNVastaus, such
    /// as OstaVarastoTavara, goes on from its next check.
    /// </summary>
    [HideInInspector]
    public void AsetaYNVastaus(bool vastaus)
    {
        if (vastaus) YNVastaus = 2; else YNVastaus = 1;

        SuljeIkkuna();

        if (tutorial == 11)
        {
            // In tutorial step 11 only a Yes moves the arrow.
            if (vastaus) tutNuoli.Siirra(new Vector2(-40f, 40f));
        }
    }

    /// <summary>
    /// Forwards the layer number to ikkunaScript unchanged.
    /// </summary>
    [HideInInspector]
    public void AsetaIkkunanLayer(int _uusiLayer)
    {
        ikkunaScript.MuutaLayer(_uusiLayer);
    }

    #endregion Ikkuna

    #region Menut_ja_Kameran_vaihto

    /// <summary>
    /// Toggles the scroll menu. scrollMenuLiikkuu blocks re-entry during the short delay of either
    /// direction. The menu does not open at camera x of 120 or -120, or at 40 while it is closed;
    /// SiirraKamera uses these x values for Arpa, Pong, BegChat, Stacker, Vaatevaihto and Varasto.
    /// Closing re-enables swipe and shows subGUI1 again; opening does the reverse.
    /// </summary>
    [HideInInspector]
    public IEnumerator AvaaMenu()
    {
        if (scrollMenuLiikkuu) yield break;

        float kameranPaikkaX = cc.HaeKameranPaikkaX();

        if (kameranPaikkaX == 120.0f || kameranPaikkaX == -120.0f) yield break;

        if (kameranPaikkaX == 40.0f && !scrollMenuObj.activeInHierarchy) yield break;

        if (scrollMenuObj.activeInHierarchy)
        {
            swipeControl.paalla = true;

            SuljeMenuNakymat();
            VaihdaIkkunaTila(IkkunaTilat.eiMikaan);

            if (paikkatila == PaikkaTilat.Tyopaikka) cc.tila = 1;

            // Held through the 0.1 s wait, so a tap during the close is ignored.
            scrollMenuLiikkuu = true;

            menuClamp.Jatka();

            yield return new WaitForSeconds(0.1f);

            scrollMenuObj.SetActive(false);
            scrollMenuLiikkuu = false;

            subGUI1.SetActive(true);
        }
        else
        {
            // Opening the menu in tutorial step 12, sub-step 0, advances the tutorial.
            if (tutorial == 12 && subTutorial == 0)
                SeuraavaVaihde();

            swipeControl.paalla = false;

            scrollMenuLiikkuu = true;

            scrollMenuObj.SetActive(true);
            AvaaMenuNakyma(0);

            menuClamp.Kaynnista();
            yield return new WaitForSeconds(0.05f);

            scrollMenuLiikkuu = false;

            subGUI1.SetActive(false);
            VaihdaIkkunaTila(IkkunaTilat.Menu);

            if (paikkatila == PaikkaTilat.Tyopaikka) cc.tila = 0;
        }
    }

    /// <summary>
    /// Before tutorial 14, only views 0 and 3 can be opened; any other index shows a window
    /// instead. Otherwise all sub-menus are hidden and the chosen one shown, so uusiNakyma must be
    /// a valid alaMenut index. Views 1, 2, 4, 7 and 8 refresh their content on opening, and the
    /// window state is Menu for view 0 and MenuNakyma for the rest.
    /// </summary>
    [HideInInspector]
    public void AvaaMenuNakyma(int uusiNakyma)
    {
        if (tutorial < 14 && uusiNakyma != 3 && uusiNakyma != 0)
        {

            AvaaIkkuna("Complete the tutorial first!");

        }
        else
        {
            for (int i = 0; i < alaMenut.Length; ++i) alaMenut[i].SetActive(false);
            alaMenut[uusiNakyma].SetActive(true);


            if (uusiNakyma == 0 || uusiNakyma == 2)
                PaivitaVideoSprite(uusiNakyma);


            // Achievement thresholds below are checked one by one, so spending 25,000,000 sets
            // achievements 18 and 17 but not 19, and 30 Virtual Cards sets 20 but not 21.
            if (uusiNakyma == 1)
            {
                // Both values are widened to long before adding, so a total above 2,147,483,647,
                // such as 2,000,000,000 plus 500,000,000, is kept, and MuotoileRahaL formats the
                // long.
                long rahaaTienattu = (long)rahaaKaytetty + (long)slices;

                ((Text)GameObject.Find("ennatysCPM").GetComponent(typeof(Text))).text = string.Empty + MuotoileRaha(ennatysCPM);

                ((Text)GameObject.Find("KolikoitaHeitetty").GetComponent(typeof(Text))).text = string.Empty +
                    MuotoileRaha(kolikoitaHeitetty);
                ((Text)GameObject.Find("ennatysHuoneet").GetComponent(typeof(Text))).text = string.Empty + MuotoileRaha(ostetutHuoneet);
                ((Text)GameObject.Find("ennatysRahaaTienattu").GetComponent(typeof(Text))).text = string.Empty + MuotoileRahaL(rahaaTienattu);
                ((Text)GameObject.Find("ennatysRahaaKaytetty").GetComponent(typeof(Text))).text = string.Empty + MuotoileRaha(rahaaKaytetty);
                ((Text)GameObject.Find("ennatysVCKaytetty").GetComponent(typeof(Text))).text = string.Empty + MuotoileRaha(vcKaytetty);
                ((Text)GameObject.Find("ennatysTasks").GetComponent(typeof(Text))).text = string.Empty + MuotoileRaha(PlayerPrefs.GetInt("Taskeja", 0));
                ((Text)GameObject.Find("ennatysPong").GetComponent(typeof(Text))).text = string.Empty + MuotoileRaha(PlayerPrefs.GetInt("PongVoitot", 0));
                ((Text)GameObject.Find("ennatysBussimatka").GetComponent(typeof(Text))).text = string.Empty + MuotoileRaha(PlayerPrefs.GetInt("BussimatkaYhteensa", 0)) + " px";
                ((Text)GameObject.Find("ennatysPrestige").GetComponent(typeof(Text))).text = string.Empty + MuotoileRaha(HaePrestigeKerrat());

                // lähetetään arvot leaderboardsiin
                LahetaLeaderboardille();

                // Achievement - Greedy Pig III
                if (rahaaKaytetty >= 100000000) AsetaAchievement(19);

                // Achievement - Greedy Pig II
                if (rahaaKaytetty >= 20000000) AsetaAchievement(18);

                // Achievement - Greedy Pig I
                if (rahaaKaytetty >= 1000000) AsetaAchievement(17);

                // Achievement - Cardlover III
                if (vcKaytetty >= 1000) AsetaAchievement(21);

                // Achievement - Cardlover II
                if (vcKaytetty >= 25) AsetaAchievement(20);

                // Runs after the threshold checks above and the leaderboard upload.
                StartCoroutine(TarkistaAchievementit());

            }

            if (uusiNakyma == 2)
            {

                // i runs 1 to 5, filling OstoTekstia1 to OstoTekstia5 from oikeatHinnat[0] to
                // oikeatHinnat[4].
                for (int i = 1; i < 6; ++i)
                {
                    TekstiSkaalaaja o = (TekstiSkaalaaja)GameObject.Find("OstoTekstia" + i).GetComponent(typeof(TekstiSkaalaaja));

                    o.AsetaTeksti(oikeatHinnat[i - 1]);
                }
            }

            if (uusiNakyma == 4)
            {
                for (int i = 1; i < 7; i++)
                {
                    // i runs 1 to 6 and reads vaihtoMaaratCoins[1] to [6]. Each amount is scaled
                    // by the multiplier for the current ymparistolevel: an amount of 100 with a
                    // multiplier of 3 shows 300.
                    int vaihtomaara = vaihtoMaaratCoins[i] * vaihtoCoinsKertoimet[ymparistolevel];
                    Text tex = (Text)GameObject.Find("VaihtoCoinsTekstia" + i).GetComponent(typeof(Text));

                    tex.text = string.Empty + MuotoileRaha(vaihtomaara);

                }
            }

            if (uusiNakyma == 7)
            {
                Sprite uusimesta = paikka[swYmparistoIndeksi].pikkuKuva;
                ((SpriteRenderer)GameObject.Find("VaihtuvaYmparistoKuva").GetComponent(typeof(SpriteRenderer))).sprite = uusimesta;

                // Index 0 shows no pet sprite; index n shows kokoKuvat[n - 1].
                Sprite uusielain = null;
                if (swElainIndeksi > 0)
                    uusielain = ((Lemmikki)GameObject.Find("elainpaa").GetComponent(typeof(Lemmikki))).kokoKuvat[swElainIndeksi - 1];
                else uusielain = null;
                ((SpriteRenderer)GameObject.Find("VaihtuvaElainKuva").GetComponent(typeof(SpriteRenderer))).sprite = uusielain;

            }

            if (uusiNakyma == 8)
            {
                scrNappiOtaKuvaObjt.SetActive(true);
                scrNappiKuvatOtettuObjt.SetActive(false);
            }


            if (uusiNakyma == 0)
                VaihdaIkkunaTila(IkkunaTilat.Menu);
            else VaihdaIkkunaTila(IkkunaTilat.MenuNakyma);
        }
    }

    [HideInInspector]
    public void SuljeMenuNakymat()
    {
        for (int i = 0; i < alaMenut.Length; ++i) alaMenut[i].SetActive(false);

    }

    [HideInInspector]
    public void MenuBack()
    {
        AvaaMenuNakyma(0);
    }

    [HideInInspector]
    public void MenuSubBack(int uusiSubMenu)
    {
        AvaaMenuNakyma(uusiSubMenu);
    }

    /// <summary>
    /// Opens a menu view from outside the menu. It refuses while any listed panel or a window is
    /// open, in certain locations and in certain window states. When the menu is closed, AvaaMenu
    /// runs up to its first wait at once and shows view 0, which the requested view then replaces.
    /// </summary>
    [HideInInspector]
    public void AvaaKokonaanNakyma(int uusiNakyma)
    {
        if (kauppaObject.activeInHierarchy || tyoObject.activeInHierarchy || huoneObject.activeInHierarchy ||
            kirjastoObject.activeInHierarchy || ikkunaAuki) return;

        if (kerrosNakyma.activeInHierarchy || topWorkerObj.activeInHierarchy || sarasvuoIkkunaObj.activeInHierarchy) return;

        if (paikkatila == PaikkaTilat.Arpa || paikkatila == PaikkaTilat.Vaatevaihto || paikkatila == PaikkaTilat.Pong
            || paikkatila == PaikkaTilat.BegChat || paikkatila == PaikkaTilat.Stacker || paikkatila == PaikkaTilat.Varasto) return;

        if (ikkunatila == IkkunaTilat.QuestIkkuna || ikkunatila == IkkunaTilat.ImperiumKauppa ||
            ikkunatila == IkkunaTilat.ImperiumKartta || ikkunatila == IkkunaTilat.ImperiumPaikkaValinta
            || ikkunatila == IkkunaTilat.ImperiumValinta || ikkunatila == IkkunaTilat.ImperiumOstetaan) return;

        if (!scrollMenuObj.activeInHierarchy)
            StartCoroutine(AvaaMenu());

        AvaaMenuNakyma(uusiNakyma);
    }

    /// <summary>
    /// Moves the preview index one step in the sign of suunta, kept between 0 and ymparistolevel;
    /// zero or negative counts as backwards. For example, with ymparistolevel 2 and index 2, a
    /// forward step returns with nothing changed.
    /// </summary>
    [HideInInspector]
    public void SwVaihdaYmparistoa(int suunta)
    {
        if (suunta > 0)
        {
            if (ymparistolevel <= swYmparistoIndeksi) return;
            swYmparistoIndeksi++;
        }
        else
        {
            if (swYmparistoIndeksi <= 0) return;
            swYmparistoIndeksi--;
        }

        Sprite uusimesta = paikka[swYmparistoIndeksi].pikkuKuva;
        ((SpriteRenderer)GameObject.Find("VaihtuvaYmparistoKuva").GetComponent(typeof(SpriteRenderer))).sprite = uusimesta;
    }

    /// <summary>
    /// Same stepping as SwVaihdaYmparistoa, bounded by elainlevel; index 0 clears the pet sprite.
    /// </summary>
    [HideInInspector]
    public void SwVaihdaElainta(int suunta)
    {
        if (suunta > 0)
        {
            if (elainlevel <= swElainIndeksi) return;
            swElainIndeksi++;
        }
        else
        {
            if (swElainIndeksi <= 0) return;
            swElainIndeksi--;
        }

        Sprite uusielain = null;
        if (swElainIndeksi > 0)
            uusielain = ((Lemmikki)GameObject.Find("elainpaa").GetComponent(typeof(Lemmikki))).kokoKuvat[swElainIndeksi - 1];
        else uusielain = null;

        ((SpriteRenderer)GameObject.Find("VaihtuvaElainKuva").GetComponent(typeof(SpriteRenderer))).sprite = uusielain;
    }

    /// <summary>
    /// Applies both preview indexes and stores them under "SWIndeksi" and "SWIndeksi2".
    /// </summary>
    [HideInInspector]
    public void SwHyvaksyValinta()
    {
        VaihdaYmparisto(swYmparistoIndeksi);
        VaihdaElain(swElainIndeksi);

        PlayerPrefs.SetInt("SWIndeksi", swYmparistoIndeksi);
        PlayerPrefs.SetInt("SWIndeksi2", swElainIndeksi);
    }

    #endregion Menut_ja_Kameran_vaihto

    #region NaytaTeksti

    /// <summary>
    /// Shows teksti in cTeksti for tAika seconds, then clears it. tekstiPaalla stays true for that
    /// time and can be read through TekstiPaalla. With tFade, CenterText is sent a Fade message
    /// first.
    /// </summary>
    [HideInInspector]
    public IEnumerator NaytaTeksti(string teksti, float tAika, bool tFade)
    {
        tekstiPaalla = true;

        if (tFade) GameObject.Find("CenterText").SendMessage("Fade");

        cTeksti.text = teksti;

        yield return new WaitForSeconds(tAika);

        cTeksti.text = String.Empty;

        tekstiPaalla = false;
    }

    [HideInInspector]
    public bool TekstiPaalla()
    {
        return tekstiPaalla;
    }

    // spawnaa liitetty teksti prefab
    [HideInInspector]
    public void SpawnTeksti(string teksti, Vector3 paikka, int tNro, bool seuraaKameraa)
    {
        // The prefab at spawnTekstit[tNro] needs a TextMesh, and also a LoopClamp when it follows
        // the camera; following parents it to the camera and calls AsetaKohdatZ(2).
        GameObject instance = Instantiate(spawnTekstit[tNro], paikka, transform.rotation);

        ((TextMesh)instance.GetComponent(typeof(TextMesh))).text = teksti;

        if (seuraaKameraa)
        {
            instance.transform.parent = kamera.transform;
            ((LoopClamp)instance.GetComponent(typeof(LoopClamp))).AsetaKohdatZ(2);
        }
    }

    /// <summary>
    /// Defaults to no camera following.
    /// </summary>
    [HideInInspector]
    public void SpawnTeksti(string teksti, Vector3 paikka, int tNro)
    {
        SpawnTeksti(teksti, paikka, tNro, false);
    }

    /// <summary>
    /// Defaults to prefab 0.
    /// </summary>
    [HideInInspector]
    public void SpawnTeksti(string teksti, Vector3 paikka)
    {
        SpawnTeksti(teksti, paikka, 0);
    }

    #endregion NaytaTeksti

    #region Sijainnin_haku_ja_vaihdot

    /// <summary>
    /// Shifts the camera's local x by 10 per step, keeping y and z: -2 moves it 20 left, 3 moves it
    /// 30 right, and 0 does nothing.
    /// </summary>
    [HideInInspector]
    public void SiirraKamera(int uusiKohta)
    {
        if (uusiKohta >= 1) kamera.transform.localPosition =
                new Vector3(kamera.transform.localPosition.x + 10f * uusiKohta, kamera.transform.localPosition.y,
                kamera.transform.localPosition.z);
        else if (uusiKohta <= -1) kamera.transform.localPosition =
                new Vector3(kamera.transform.localPosition.x + 10f * uusiKohta, kamera.transform.localPosition.y,
                kamera.transform.localPosition.z);

    }

    /// <summary>
    /// For each named location this sets the camera position through cc, cc.tila and the swipe
    /// settings, shows at most one of the three window buttons and switches paikkatila. An unknown
    /// name does nothing.
    /// </summary>
    [HideInInspector]
    public void SiirraKamera(String uusiPaikka)
    {
        // Read before any branch changes paikkatila, so the Home branch can tell it came from
        // Arpa.
        PaikkaTilat vanha = paikkatila;

        if (uusiPaikka == "Tyot")
        {
            // Already at x = -40 means nothing is redone and the method returns.
            if (cc.HaeKameranPaikkaX() != -40f)
            {
                cc.AsetaKameranPaikka(-40f, kameranEdellinenY);
                cc.tila = 1;
                swipeControl.kuvakulma = 1; swipeControl.paalla = true;

                kauppaIkkunaNappi.SetActive(false);
                tyoIkkunaNappi.SetActive(true);
                imperiumIkkunaNappi.SetActive(false);

                TyopaikkaExpandAnim(true);

                VaihdaPaikkaTila(PaikkaTilat.Tyopaikka);
            }
            else return;

        }
        else if (uusiPaikka == "Home")
        {
            cc.AsetaKameranPaikka(0, 0);
            cc.tila = 0;
            swipeControl.kuvakulma = 2; swipeControl.paalla = true;
            tyoIkkunaNappi.SetActive(false);
            kauppaIkkunaNappi.SetActive(true);
            imperiumIkkunaNappi.SetActive(false);

            TyopaikkaExpandAnim(false);

            VaihdaPaikkaTila(PaikkaTilat.Kerjays);

            // Returning home from Arpa ends with cc.tila 7 instead of the 0 set above.
            if (vanha == PaikkaTilat.Arpa) cc.tila = 7;


        }
        else if (uusiPaikka == "Kirjasto")
        {
            cc.AsetaKameranPaikka(-80f, 0);
            cc.tila = 0; swipeControl.kuvakulma = 0; swipeControl.paalla = true;

            kauppaIkkunaNappi.SetActive(false);
            tyoIkkunaNappi.SetActive(false);
            imperiumIkkunaNappi.SetActive(false);

            TyopaikkaExpandAnim(false);

            // Only the key's presence counts. The two welcome windows queue through AvaaIkkuna and
            // show one after the other.
            if (!PlayerPrefs.HasKey("KirjastossaVierailtu"))
            {
                AvaaIkkuna(
                    "Welcome to Library!\n\nHere you can\ntrain your workers\nand play\nsome minigames.");
                AvaaIkkuna(
                    "Studying gives xp to workers,\nand there's an endurance\nupgrade available once\nthe worker reaches level 10.");
                PlayerPrefs.SetInt("KirjastossaVierailtu", 1);
            }

            VaihdaPaikkaTila(PaikkaTilat.Kirjasto);

        }
        else if (uusiPaikka == "Imperium")
        {
            // This branch neither switches paikkatila nor sets swipeControl.paalla; on first visit
            // the "uusimestanuoli" object is destroyed.
            cc.AsetaKameranPaikka(-80f, -40f);
            cc.tila = 0;
            swipeControl.kuvakulma = -1;
            kauppaIkkunaNappi.SetActive(false);
            tyoIkkunaNappi.SetActive(false);
            imperiumIkkunaNappi.SetActive(true);

            if (!PlayerPrefs.HasKey("ImperiumissaVierailtu"))
            {
                Destroy(GameObject.Find("uusimestanuoli"));

                PlayerPrefs.SetInt("ImperiumissaVierailtu", 1);
            }
        }
        else if (uusiPaikka == "Vaatevaihto")
        {
            // Locked before tutorial 12; entering at step 12 advances the tutorial.
            if (tutorial < 12) AvaaIkkuna("Complete the tutorial first!"); else
            {
                if (tutorial == 12)
                    SeuraavaVaihde();

                cc.AsetaKameranPaikka(40f, 0);
                cc.tila = 0;
                swipeControl.paalla = true;

                StartCoroutine(AloitaVaatevaihto());

                kauppaIkkunaNappi.SetActive(false);
                tyoIkkunaNappi.SetActive(false);
                imperiumIkkunaNappi.SetActive(false);

                VaihdaPaikkaTila(PaikkaTilat.Vaatevaihto);
            }
        }
        else if (uusiPaikka == "Arpa")
        {
            cc.AsetaKameranPaikka(120f, 0f);
            cc.tila = 0;
            swipeControl.paalla = false;
            kauppaIkkunaNappi.SetActive(false);
            tyoIkkunaNappi.SetActive(false);
            imperiumIkkunaNappi.SetActive(false);
            VaihdaPaikkaTila(PaikkaTilat.Arpa);
        }
        else if (uusiPaikka == "Pong")
        {
            cc.AsetaKameranPaikka(-120f, 0);
            cc.tila = 0;
            swipeControl.paalla = false;
            kauppaIkkunaNappi.SetActive(false);
            tyoIkkunaNappi.SetActive(false);
            imperiumIkkunaNappi.SetActive(false);
            VaihdaPaikkaTila(PaikkaTilat.Pong);
        }
        else if (uusiPaikka == "BegChat")
        {
            cc.AsetaKameranPaikka(-120f, 0);
            cc.tila = 0;
            swipeControl.paalla = false;
            kauppaIkkunaNappi.SetActive(false);
            tyoIkkunaNappi.SetActive(false);
            imperiumIkkunaNappi.SetActive(false);
            VaihdaPaikkaTila(PaikkaTilat.BegChat);
        }
        else if (uusiPaikka == "Stacker")
        {
            cc.AsetaKameranPaikka(-120f, 0);
            cc.tila = 0;
            swipeControl.paalla = false;
            kauppaIkkunaNappi.SetActive(false);
            tyoIkkunaNappi.SetActive(false);
            imperiumIkkunaNappi.SetActive(false);
            VaihdaPaikkaTila(PaikkaTilat.Stacker);
        }
        else if (uusiPaikka == "Varasto")
        {
            cc.AsetaKameranPaikka(40f, -40f);
            cc.tila = 0;
            swipeControl.paalla = false;
            kauppaIkkunaNappi.SetActive(false);
            tyoIkkunaNappi.SetActive(false);
            imperiumIkkunaNappi.SetActive(false);
            subGUI1.SetActive(false);
            VaihdaPaikkaTila(PaikkaTilat.Varasto);

        }
        else if (uusiPaikka == "VarastoBegChat")
        {
            // Only moves the camera and hides the imperium button; paikkatila and swipe settings
            // are left as they are.
            cc.AsetaKameranPaikka(40f, -40f);
            imperiumIkkunaNappi.SetActive(false);
        }

    }

    /// <summary>
    /// Forwards to cc.AsetaKameranPaikka unchanged.
    /// </summary>
    [HideInInspector]
    public void AsetaKameranPaikka(float x, float y)
    {
        cc.AsetaKameranPaikka(x, y);
    }

    /// <summary>
    /// Waits each frame until cc is assigned. Only nTila 1 acts, raising cc.maxY by rajaLisays (10
    /// plus 5 gives 15); other values return after the wait.
    /// </summary>
    [HideInInspector]
    public IEnumerator AsetaKameranRajat(int nTila, float rajaLisays)
    {
        while (cc == null)
            yield return new WaitForSeconds(0);

        if (nTila == 1)
            cc.maxY = cc.maxY + rajaLisays;
    }

    /// <summary>
    /// Only one freeze runs at a time: a call during a freeze returns at once and does not extend
    /// it. isoCollider stays active for aika seconds while cc's movement is paused, then both are
    /// released.
    /// </summary>
    [HideInInspector]
    public IEnumerator JaadytaKamera(float aika)
    {
        if (kameraJaadytetty) yield break;
        kameraJaadytetty = true;
        isoCollider.SetActive(true);

        StartCoroutine(cc.JaadytaLiikkuminen());

        yield return new WaitForSeconds(aika);

        cc.JatkaLiiketta();

        isoCollider.SetActive(false);

        kameraJaadytetty = false;
    }

    /// <summary>
    /// Clears kameraLiikkunut, starts cc's still-check, and polls each frame until
    /// cc.OllaankoPaikallaan() turns false; then kameraLiikkunut becomes true for callers to read.
    /// </summary>
    [HideInInspector]
    public IEnumerator AloitaLiikutaankoTarkistus()
    {
        kameraLiikkunut = false;
        cc.AloitaPaikallaanTarkistus();

        while (cc.OllaankoPaikallaan())
            yield return new WaitForSeconds(0);

        kameraLiikkunut = true;
    }

    #endregion Sijainnin_haku_ja_vaihdot
}
