/*
 * Carries part of the player's progress across a prestige reset. It copies that progress into
 * fields, wipes all PlayerPrefs and writes the kept values back. AloitaProsessi takes the snapshot
 * from the live controllers and then loads scene 2. The object survives scene loads, so
 * OnLevelWasLoaded fires in scene 2 and runs the wipe-and-rewrite, after which scene 0 is loaded
 * and the object destroys itself. The snapshot fields are the only state carried between the two
 * scenes, so HaeTiedot must finish before the scene change.
 */
using UnityEngine;

[System.Serializable]
public class ResetGamePrestige : MonoBehaviour {
    public PeliController pc;
    public TyontekijaController tc;
    private int otettavaPrestige;
    private int edellinenpaiva, edellinenvuosi, paivatputkeen;
    private bool adfree;
    private int tutorial, setelit;
    public BusinessMan[] businessmanit;

    private int elainlevel;
    public Statsit stats;
    public ImperiumPrestigeTiedot imperiumTiedot;
    public int[,] sisustukset;
    public int[] nykyisetSisustukset;
    public int[,] vaatteet;

    public void Awake() {
        DontDestroyOnLoad(gameObject); // Skeneistä riippumaton
    }

    public void AloitaProsessi(int _otettavaPrestige) {
        otettavaPrestige = _otettavaPrestige;
        // Reads from pc, tc and their components, which belong to the current scene, so it has to
        // run before the level load below.
        HaeTiedot();
        Application.LoadLevel(2);
    }

    public void HaeTiedot() {
        edellinenpaiva = PlayerPrefs.GetInt("edellinenPaiva");
        edellinenvuosi = PlayerPrefs.GetInt("edellinenVuosi");
        paivatputkeen = PlayerPrefs.GetInt("paivatPutkeen");
        adfree = true;
        tutorial = pc.tutorial;
        setelit = pc.setelit;
        businessmanit = tc.HaeBusinessManit();
        elainlevel = pc.elainlevel;
        stats = pc.HaeStatsit();
        // Counts this prestige in the snapshot before anything is saved; only slots 0, 1 and 2 of
        // prestiget are written back later.
        stats.prestiget[otettavaPrestige] += 1;
        imperiumTiedot = pc.HaeImperiumTiedot();
        sisustukset = pc.varasto.HaeAvatutSisustukset();
        nykyisetSisustukset = pc.varasto.HaeNykyisetSisustukset();
        vaatteet = ((PelaajaController)pc.gameObject.GetComponent(typeof(PelaajaController))).HaeAvatutVaatteet();
    }

    public void AloitaTietojenKorvaus() {
        // Everything that TallennaUudetTiedot does not write again is dropped here, so any key it
        // leaves out returns to its default.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        TallennaUudetTiedot();
        TietojenKorvausValmis();
    }

    public void TallennaUudetTiedot() {
        // Yleistä
        PlayerPrefs.SetInt("edellinenPaiva", edellinenpaiva);
        PlayerPrefs.SetInt("edellinenVuosi", edellinenvuosi);
        PlayerPrefs.SetInt("paivatPutkeen", paivatputkeen);
        if (adfree) PlayerPrefs.SetInt("AdFree", 1);
        PlayerPrefs.SetString("KerjalaisenVaatekoodi", "57,17,29,0,-1,1,5");
        PlayerPrefs.SetInt("Tutorial", tutorial);
        PlayerPrefs.SetInt("Setelit", setelit);
        // Rooms 1 and 2 start at state 1; the employee loop below overwrites them with 2 for each
        // room that gets a worker, e.g. with one employee Huonetila1 becomes 2 and Huonetila2
        // stays 1.
        PlayerPrefs.SetInt("Huonetila1", 1);
        PlayerPrefs.SetInt("Huonetila2", 1);

        // Työntekijät
        if (businessmanit.Length > 0) {
            int palkattuja = businessmanit.Length;
            // One extra floor per started group of three workers beyond the first: 3 gives
            // ceil(0.9)-1 = 0, 4 gives ceil(1.23)-1 = 1, 7 gives ceil(2.23)-1 = 2.
            PlayerPrefs.SetInt("Kerrokset", Mathf.CeilToInt((palkattuja / 3f) - 0.1f) - 1);
            PlayerPrefs.SetInt("OmatTyontekijat", palkattuja);
            for (int i = 0; i < businessmanit.Length; i++) {
                // Room keys are numbered from 1 and worker keys from 0, so room i+1 points at
                // worker i.
                PlayerPrefs.SetInt("HuoneenTyontekija" + (i + 1), i); // Palkattiin kaikki omaan huoneeseen
                PlayerPrefs.SetInt("Huonetila" + (i + 1), 2); // Palkattiin ultimoon

                PlayerPrefs.SetInt("Palkattu" + i, i + 1);
                PlayerPrefs.SetString("Nimi" + i, businessmanit[i].nimi);
                PlayerPrefs.SetInt("Etuliite" + i, businessmanit[i].etuliite);
                PlayerPrefs.SetInt("AmmattiNro" + i, 8); // Kaikki osti lepuuttamisgeneraattoreita aina.
                PlayerPrefs.SetInt("TyontekijaLevel" + i, businessmanit[i].level);
                PlayerPrefs.SetInt("KerratLepoon" + i, businessmanit[i].kerratLepoon);
                PlayerPrefs.SetInt("TopWorker" + i, businessmanit[i].topWorker);
                PlayerPrefs.SetString("Vaatekoodi" + i, businessmanit[i].vKoodi);
            }
        }
        // Animal level is kept only above 6; lower values are not stored and vanish with the wipe.
        if (elainlevel > 6) PlayerPrefs.SetInt("ElainLevelEnnenPrestigea", elainlevel);

        // STATS

        PlayerPrefs.SetInt("EnnatysCPM", stats.ennatysCPM);
        PlayerPrefs.SetInt("KolikoitaHeitetty", stats.kolikoitaHeitetty);
        PlayerPrefs.SetInt("RahaaKaytetty", stats.rahaaKaytetty);
        PlayerPrefs.SetInt("VCKaytetty", stats.vcKaytetty);
        PlayerPrefs.SetInt("Taskeja", stats.suoritetutTaskit);
        PlayerPrefs.SetInt("PongVoitot", stats.pongVoitot);
        PlayerPrefs.SetInt("BussimatkaYhteensa", stats.bussimatka);
        PlayerPrefs.SetInt("Prestige" + 0, stats.prestiget[0]);
        PlayerPrefs.SetInt("Prestige" + 1, stats.prestiget[1]);
        PlayerPrefs.SetInt("Prestige" + 2, stats.prestiget[2]);

        // Imperiumi
        if (imperiumTiedot.kerjalaiset != null && imperiumTiedot.kerjalaiset.Length > 0) {
            PlayerPrefs.SetInt("ImperiumOstettuEnnenPrestigea", 1);
            PlayerPrefs.SetInt("KerjalaistenMaaraEnnenPrestigea", imperiumTiedot.kerjalaistenMaara);
            for (int i = 0; i < imperiumTiedot.kerjalaiset.Length; i++) {
                PlayerPrefs.SetInt("ImperiumSukupuoli" + i, imperiumTiedot.kerjalaiset[i].imperiumSukupuoli);
                PlayerPrefs.SetString("ImperiumVKoodi" + i, imperiumTiedot.kerjalaiset[i].imperiumVKoodi);
                PlayerPrefs.SetInt("ImperiumPaita" + i, imperiumTiedot.kerjalaiset[i].imperiumPaita);
                PlayerPrefs.SetInt("ImperiumJalka" + i, imperiumTiedot.kerjalaiset[i].imperiumJalka);
            }
        }

        // Sisustukset
        for (int t = 0; t < sisustukset.GetLength(0); t++) {
            for (int i = 0; i < sisustukset.GetLength(1); i++) {
                // Only unlocked entries (value 1) are stored, as Sisustus_type_index; the rest
                // stay absent after the wipe.
                if (sisustukset[t, i] == 1) PlayerPrefs.SetInt("Sisustus_" + t + "_" + i, 1);
            }
        }
        for (int i = 0; i < nykyisetSisustukset.Length; i++) {
            PlayerPrefs.SetInt("NykyinenSisustus_" + i, nykyisetSisustukset[i]);
        }

        // Vaatteet
        for (int t = 0; t < vaatteet.GetLength(0); t++) {
            for (int i = 0; i < vaatteet.GetLength(1); i++) {
                // The key is the clothing name plus the item index, e.g. type 2, item 7 gives
                // kengat7.
                if (vaatteet[t, i] == 1) PlayerPrefs.SetInt(HaeVaateNimi(t) + i, 1);
            }
        }
        PlayerPrefs.SetInt("PrestigeOtettuAsken", 1);
        PlayerPrefs.SetInt("TutorialPalkattu", 1);
        PlayerPrefs.SetInt("FBTykkays", 2);
        PlayerPrefs.SetInt("PeliRatettu", 2);
    }

    public void TietojenKorvausValmis() {
        // Flushes the rewritten keys to storage before leaving scene 2.
        PlayerPrefs.Save();
        Application.LoadLevel(0);
        Destroy(gameObject);
    }

    public void OnLevelWasLoaded(int lvl) {
        // Only scene 2 starts the rewrite, so loading any other scene while the object is alive
        // does nothing here.
        if (lvl == 2) {
            AloitaTietojenKorvaus();
        }
    }

    public string HaeVaateNimi(int ind) {
        string[] vaateNimet = { "paita", "housut", "kengat", "hattu", "lasit", "parta" };
        // Index 5 and above all map to parta, so those clothing types share its keys.
        return (ind < vaateNimet.Length) ? vaateNimet[ind] : vaateNimet[5];
    }
}
