/*
 * Runs the game's confirm-and-pay dialogs and two timed sequences as coroutine state machines
 * nested in PeliController. On its first call, each prompt enumerator's MoveNext opens a yes/no
 * window. It then keeps yielding a zero-second wait, so Unity resumes it on a later frame, until
 * controller.YNVastaus is nonzero. A value of 1 ends the run with no effect, and any other nonzero
 * value goes on to the action. Purchases check and deduct slices (coins) or setelit (Virtual
 * Cards), refresh texts and usually save before applying their effect; too few Virtual Cards hands
 * off to the HankiLisaaVC coroutine. The reward and car-ride enumerators step through fixed waits
 * and animations instead of asking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime;

public partial class PeliController : MonoBehaviour
{
    internal sealed partial class StudyGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal sealed partial class StudyEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Drives one study purchase across frames. State 1 returns false at once, so a
            /// finished run stays finished. State 2 skips the setup and only rechecks the answer.
            /// Any other state runs the setup once, builds the prompt and falls through to the same
            /// check.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        // The worker number, their room and their name are read once and kept in
                        // fields, because later frames re-enter in state 2 and skip this block.
                        tyoNro = self_.tc.nTyoNro;
                        huoneNro = self_.tc.HaeTyontekijanHuone(tyoNro);
                        tyoNimi = self_.tc.HaeHuoneenTyontekijanNimi(huoneNro);
                        // The key joins "Koulutettu" with huoneNro, so each room has its own flag,
                        // and a missing key counts as not yet studied. Once a purchase sets the
                        // flag to 1, this branch blocks any further study for that room; nothing
                        // in these generators clears it.
                        if ((PlayerPrefs.HasKey(Boo.Lang.Runtime.RuntimeServices.op_Addition("Koulutettu", huoneNro)) && PlayerPrefs.GetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("Koulutettu", huoneNro)) == 1))
                        {
                            self_.AvaaIkkuna(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, tyoNimi), " is exhausted\nfrom studying too\nmuch today."));
                            // Returns without YieldDefault, which still ends the enumeration
                            // because MoveNext reports false.
                            return false;
                        }
                        // koulutustehtava is 1-based. A value of 1 reads element 0 of koulutustehtavat, so it must
                        // be at least 1 and no larger than the array length.
                        hinta = self_.tc.koulutustehtavat[koulutustehtava - 1].hinta;
                        // Only the wording differs between tiers. Any koulutustehtava but 1 or 2 gets
                        // the marathon text, and the price always comes from the array.
                        if ((koulutustehtava == 1))
                        {
                            // MuotoileRaha formats hinta for display only; the raw hinta is what
                            // gets compared and deducted later.
                            self_.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Study for\n", self_.MuotoileRaha(hinta)), " coins?"));
                        }
                        else if ((koulutustehtava == 2))
                        {
                            self_.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Study hard for\n", self_.MuotoileRaha(hinta)), " coins?"));
                        }
                        else
                        {
                            self_.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Start book marathon for\n", self_.MuotoileRaha(hinta)), " coins?"));
                        }
                        break;
                    }
                }
                // YNVastaus 0 means the window has no answer yet. This code never writes
                // YNVastaus; it only reads it, so it depends on the value being 0 while the window
                // waits. Yielding state 2 with a zero-second wait resumes on a later frame
                // straight at this check, so the prompt is not rebuilt.
                if ((self_.YNVastaus == 0))
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                // A value of 1 skips to return false with no charge; every other nonzero value
                // proceeds.
                if ((self_.YNVastaus != 1))
                {
                    // Example: with slices 500 and hinta 300 the check passes and leaves 200. With
                    // slices 250 it fails, nothing is charged and the not-enough-coins window
                    // opens instead.
                    if ((self_.slices >= hinta))
                    {
                        self_.slices = self_.slices - hinta;
                        self_.LisaaRahaaKaytetty(hinta);
                        self_.PaivitaTekstit();
                        // Training starts only after payment, and the room flag is written last. A
                        // failed payment therefore leaves the room free to try again.
                        self_.tc.AloitaKoulutus(koulutustehtava);
                        // No TallennaOleelliset or PlayerPrefs.Save call follows in this flow, so
                        // the flag reaches disk only when PlayerPrefs is next saved.
                        PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("Koulutettu", huoneNro), 1);
                    }
                    else
                    {
                        self_.AvaaIkkuna("You don't have\nenough coins\nto do that.");
                    }
                    // YieldDefault(1) moves to the finished state, and the return false below ends
                    // the run. Both the paid path and the short-of-coins path end here.
                    YieldDefault(1);
                }
                return false;
            }
        }
    }
    
    [Serializable]
    internal sealed class EnduranceUpgradeGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// Held only to pass into each new Enumerator.
        /// </summary>
        internal PeliController controller;
        
        public EnduranceUpgradeGenerator(PeliController self_)
        {
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            // Returning a new Enumerator on every call gives each enumeration its own state, price
            // and name.
            return new Enumerator(controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// price and workerName are fields, not locals, because MoveNext is entered again on
            /// later frames and locals would not survive between calls.
            /// </summary>
            internal int price;
            internal string workerName;
            internal PeliController controller;
            
            public Enumerator(PeliController self_)
            {
                controller = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        // Price and name are captured before the prompt, so the amount shown is
                        // the amount charged, even after frames spent waiting for the answer.
                        price = controller.tc.LaskeTyontekijanEndrHinta();
                        workerName = controller.tc.HaeHuoneenTyontekijanNimi();
                        controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Upgrade ", workerName), "\'s endurance\nfor "), controller.MuotoileRaha(price)), " Virtual Cards?"));
                        break;
                    }
                }
                if ((controller.YNVastaus == 0))
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if ((controller.YNVastaus != 1))
                {
                    // Paid in setelit only. Example: setelit 10 and price 12 fails the check,
                    // charges nothing and starts HankiLisaaVC with the full price 12 rather than
                    // the shortfall of 2.
                    if ((controller.setelit >= price))
                    {
                        controller.setelit = controller.setelit - price;
                        // vcKaytetty grows by exactly what setelit lost, so the two change
                        // together.
                        controller.vcKaytetty = controller.vcKaytetty + price;
                        controller.PaivitaTekstit();
                        // The save runs right after the balance changes, before NostaEndurance and
                        // AvaaKirjastoObjektit(false).
                        controller.TallennaOleelliset();
                        controller.tc.NostaEndurance();
                        controller.AvaaKirjastoObjektit(false);
                    }
                    else
                    {
                        // StartCoroutine_Auto runs HankiLisaaVC as a separate coroutine without
                        // waiting for it. This enumerator then goes straight to YieldDefault and
                        // ends, so the upgrade does not resume afterwards.
                        controller.StartCoroutine_Auto(controller.HankiLisaaVC(price));
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }
        
    }
    
    [Serializable]
    internal sealed class ImperiumPurchaseGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// seteleilla picks the currency: true charges Virtual Cards from setelit, and false
        /// charges coins from slices. It is copied into each new Enumerator.
        /// </summary>
        internal bool seteleilla;
        
        internal PeliController controller;
        
        public ImperiumPurchaseGenerator(bool seteleilla, PeliController self_)
        {
            this.seteleilla = seteleilla;
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(seteleilla, controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int vcPrice;
            internal int coinPrice;
            /// <summary>
            /// beggarCount holds the count read from PlayerPrefs during the after-prestige path
            /// only.
            /// </summary>
            internal int beggarCount;
            internal bool seteleilla;
            
            internal PeliController controller;
            
            public Enumerator(bool seteleilla, PeliController self_)
            {
                this.seteleilla = seteleilla;
                controller = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        // Both prices are fixed, 35 in setelit or 3,000,000 in slices. Only the
                        // one matching seteleilla is shown and charged.
                        vcPrice = 35;
                        coinPrice = 3000000;
                        if (seteleilla)
                        {
                            controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Buy Change on tour\nfor ", controller.MuotoileRaha(vcPrice)), " Virtual Cards?"));
                        }
                        else
                        {
                            controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Buy Change on tour\nfor ", controller.MuotoileRaha(coinPrice)), " Coins?"));
                        }
                        break;
                    }
                }
                if ((controller.YNVastaus == 0))
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if ((controller.YNVastaus != 1))
                {
                    // Unlike the study flow, a failed payment here returns at once, so none of the
                    // unlock steps below run.
                    if ((!seteleilla))
                    {
                        if ((controller.slices >= coinPrice))
                        {
                            controller.slices = controller.slices - coinPrice;
                            controller.LisaaRahaaKaytetty(coinPrice);
                            controller.PaivitaTekstit();
                            controller.TallennaOleelliset();
                        }
                        else
                        {
                            controller.AvaaIkkuna("You don't have\nenough coins\nto buy that.");
                            return false;
                        }
                    }
                    else
                    {
                        if ((controller.setelit >= vcPrice))
                        {
                            controller.setelit = controller.setelit - vcPrice;
                            controller.vcKaytetty = controller.vcKaytetty + vcPrice;
                            controller.PaivitaTekstit();
                            controller.TallennaOleelliset();
                        }
                        else
                        {
                            // Too few cards starts HankiLisaaVC with the full 35, and this run
                            // ends without unlocking anything.
                            controller.StartCoroutine_Auto(controller.HankiLisaaVC(vcPrice));
                            return false;
                        }
                    }
                    // These steps run only after one of the two payment branches succeeded.
                    // OstaImperium comes first, then the lock overlay is hidden, sound 17 plays
                    // and the shop view closes.
                    controller.imperium.OstaImperium();
                    controller.imperiumLukittuUI.SetActive(false);
                    controller.SoitaAani(17);
                    controller.AvaaImperiumKauppa(false);
                    // This PlayerPrefs flag chooses between the after-prestige path and the fresh
                    // path. With a default of 0, a missing key takes the fresh path.
                    if ((PlayerPrefs.GetInt("ImperiumOstettuEnnenPrestigea", 0) == 1))
                    {
                        // Stage 50 is stored both in the field and in PlayerPrefs under
                        // ImperiumTutorial, so both agree.
                        controller.imperiumTutorial = 50;
                        PlayerPrefs.SetInt("ImperiumTutorial", controller.imperiumTutorial);
                        // The saved beggar count becomes the level of upgrade 1, lowered by one.
                        // Example: 4 saved gives ImperiumUpgrade1 = 3, and 1 gives 0. A count of 0
                        // or a missing key writes nothing and skips KasittelePrestigenJalkeen.
                        beggarCount = PlayerPrefs.GetInt("KerjalaistenMaaraEnnenPrestigea", 0);
                        if ((beggarCount >= 1))
                        {
                            // op_Addition joins the string and the number into the key
                            // ImperiumUpgrade1, the same key ImperiumUpgradeGenerator writes when
                            // nro is 1.
                            PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("ImperiumUpgrade", 1), beggarCount - 1);
                            // Saved before KasittelePrestigenJalkeen runs, so the new level is on
                            // disk first.
                            PlayerPrefs.Save();
                            controller.imperium.KasittelePrestigenJalkeen();
                        }
                    }
                    else
                    {
                        // Fresh path: opens the selection view, spawns the choices and moves the
                        // tutorial on by one stage.
                        controller.AvaaImperiumValinta(true);
                        controller.imperium.SpawnaaValittavat();
                        controller.ImperiumTutorialSeuraavaVaihde();
                    }
                    // Achievement 37 is set on both paths, after every successful purchase.
                    controller.AsetaAchievement(37);
                    YieldDefault(1);
                }
                return false;
            }
        }
        
    }
    
    [Serializable]
    internal sealed class JourneyStartGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;
        
        public JourneyStartGenerator(PeliController self_)
        {
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Read once from imperium.paikka at valittuImperiumPaikka, which must be a valid index
            /// into that array.
            /// </summary>
            internal ImperiumPaikka place;
            
            internal PeliController controller;
            
            public Enumerator(PeliController self_)
            {
                controller = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        place = controller.imperium.paikka[controller.valittuImperiumPaikka];
                        // palautumisPr at 1 or above gives the plain question, and below 1 adds
                        // the warning about Virtual Cards. Example: 0.75 shows the warning and 1.0
                        // does not. Either way the journey starts if the prompt is accepted.
                        if ((!(place.palautumisPr < 1f)))
                        {
                            controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Start your journey\nto ", place.nimi), "?"));
                        }
                        else
                        {
                            controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Start your journey\nto ", place.nimi), "?\n\n"), "You won\'t get any\nVirtual Cards since the place\nisn\'t fully recovered."));
                        }
                        break;
                    }
                }
                if ((controller.YNVastaus == 0))
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                // Nothing is charged here. Acceptance closes the place view and the map, then
                // starts the journey to the selected place.
                if ((controller.YNVastaus != 1))
                {
                    controller.AvaaImperiumPaikka(false, 0);
                    controller.AvaaImperiumKartta(false);
                    controller.imperium.AloitaMatka(controller.valittuImperiumPaikka);
                    // Tutorial stage 4 with place 0 advances the tutorial. Stage 3 or 4 with any
                    // other place hides the tutorial box. Stage 3 with place 0, and every other
                    // stage, changes nothing.
                    if ((controller.imperiumTutorial == 4 && controller.valittuImperiumPaikka == 0))
                    {
                        controller.ImperiumTutorialSeuraavaVaihde();
                    }
                    else
                    {
                        if ((controller.imperiumTutorial == 4 || controller.imperiumTutorial == 3))
                        {
                            if ((controller.valittuImperiumPaikka != 0))
                            {
                                controller.tutBoksiObj.SetActive(false);
                            }
                        }
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }
        
    }
    
    [Serializable]
    internal sealed class ResourceFillGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;
        
        public ResourceFillGenerator(PeliController self_)
        {
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int price;
            
            internal PeliController controller;
            
            public Enumerator(PeliController self_)
            {
                controller = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        // The fill price comes from imperium for the selected place. During
                        // tutorial stage 10 at place 0 it is forced to 0, so that fill is free.
                        price = controller.imperium.LaskeSkipMaara(controller.valittuImperiumPaikka);
                        if (((controller.imperiumTutorial == 10) && controller.valittuImperiumPaikka == 0))
                        {
                            price = 0;
                        }
                        // HaeMonikkopaate(price) supplies the ending added after " Virtual Card",
                        // so the wording follows the count.
                        controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Fill ", controller.imperium.paikka[controller.valittuImperiumPaikka].nimi), "\'s\nResources for\n"), controller.MuotoileRaha(price)), " Virtual Card"), controller.HaeMonikkopaate(price)), "?"));
                        break;
                    }
                }
                if ((controller.YNVastaus == 0))
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if ((controller.YNVastaus != 1))
                {
                    // With price 0 this check passes whenever setelit is not negative, so the
                    // tutorial fill goes through and adds 0 to vcKaytetty.
                    if ((controller.setelit >= price))
                    {
                        controller.setelit = controller.setelit - price;
                        controller.vcKaytetty = controller.vcKaytetty + price;
                        controller.PaivitaTekstit();
                        // SkippaaPalautuminen runs after the cards are taken and the texts
                        // refreshed, and before the save.
                        controller.imperium.SkippaaPalautuminen(controller.valittuImperiumPaikka);
                        controller.TallennaOleelliset();
                        controller.SoitaAani(1);
                    }
                    else
                    {
                        // HankiLisaaVC is started with the full price, and this run ends without
                        // filling anything.
                        controller.StartCoroutine_Auto(controller.HankiLisaaVC(price));
                        return false;
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }
        
    }
    
    [Serializable]
    internal sealed class JourneySkipGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;
        
        public JourneySkipGenerator(PeliController self_)
        {
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int price;
            internal int placeIndex;
            
            internal PeliController controller;
            
            public Enumerator(PeliController self_)
            {
                controller = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        // Price and destination index are both captured once, and placeIndex only
                        // picks the name shown in the prompt. Tutorial stages 5 and 6 force the
                        // price to 0 whatever LaskeMatkanSkipMaara returned.
                        price = controller.imperium.LaskeMatkanSkipMaara();
                        placeIndex = controller.imperium.HaeNMatkaPaikka();
                        if (((controller.imperiumTutorial == 5) || controller.imperiumTutorial == 6))
                        {
                            price = 0;
                        }
                        controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Skip journey to\n", controller.imperium.paikka[placeIndex].nimi), "\nfor "), controller.MuotoileRaha(price)), " Virtual Card"), controller.HaeMonikkopaate(price)), "?"));
                        break;
                    }
                }
                if ((controller.YNVastaus == 0))
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if ((controller.YNVastaus != 1))
                {
                    if ((controller.setelit >= price))
                    {
                        controller.setelit = controller.setelit - price;
                        controller.vcKaytetty = controller.vcKaytetty + price;
                        controller.PaivitaTekstit();
                        // SkippaaMatka takes no place index, unlike SkippaaPalautuminen. The
                        // on-journey view is closed right after it and before the save.
                        controller.imperium.SkippaaMatka();
                        controller.AvaaImperiumMatkalla(false);
                        controller.TallennaOleelliset();
                        controller.SoitaAani(1);
                    }
                    else
                    {
                        // Too few cards starts HankiLisaaVC with the full price and ends without
                        // skipping.
                        controller.StartCoroutine_Auto(controller.HankiLisaaVC(price));
                        return false;
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }
        
    }
    
    /// <summary>
    /// Typed over YieldInstruction rather than WaitForSeconds because it yields both waits and the
    /// Coroutine objects returned by StartCoroutine_Auto.
    /// </summary>
    [Serializable]
    internal sealed class ImperiumRewardGenerator : Boo.Lang.GenericGenerator<YieldInstruction>
    {
        internal PeliController controller;
        
        public ImperiumRewardGenerator(PeliController self_)
        {
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Enumerator(controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
        {
            internal int rewardCoins;
            internal int rewardVC;
            internal TekstiIncrement coinsText;
            internal TekstiIncrement vcText;
            internal PeliController controller;
            
            public Enumerator(PeliController self_)
            {
                controller = self_;
            }
            
            /// <summary>
            /// Plays the reward screen in a fixed order: fill in the details, wait 0.5 s, count up
            /// the coins, wait 0.5 s, count up the cards, then allow collecting. Yielding a
            /// Coroutine makes Unity resume this only after that animation finishes, so the steps
            /// never overlap.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        // Starts the coin count-up with the amount read during setup, and waits
                        // for it to finish before moving to state 3.
                        return Yield(3, controller.StartCoroutine_Auto(coinsText.AloitaAnimaatio2(rewardCoins)));
                    }
                    case 3:
                    {
                        return Yield(4, new WaitForSeconds(0.5f));
                    }
                    case 4:
                    {
                        return Yield(5, controller.StartCoroutine_Auto(vcText.AloitaAnimaatio2(rewardVC)));
                    }
                    case 5:
                    {
                        // The collect flag is set only here, after both animations have played.
                        // Until then this sequence leaves it unchanged.
                        controller.voidaanKerataImperiumPalkinto = true;
                        YieldDefault(1);
                        return false;
                    }
                    default:
                    {
                        // Both reward amounts are read once and kept in fields for the later
                        // animation states.
                        rewardCoins = controller.imperium.HaeNPalkintoCoins();
                        rewardVC = controller.imperium.HaeNPalkintoVC();
                        // GameObject.Find returns only active objects with that exact name. If one
                        // is missing, GetComponent is called on null, the call throws and the
                        // sequence stops here.
                        coinsText = (TekstiIncrement)GameObject.Find("PalkintoCoinsTeksti").GetComponent(typeof(TekstiIncrement));
                        vcText = (TekstiIncrement)GameObject.Find("PalkintoVCTeksti").GetComponent(typeof(TekstiIncrement));
                        // Both texts are cleared so the count-ups start from empty rather than
                        // showing the previous reward.
                        coinsText.AsetaTeksti(string.Empty);
                        vcText.AsetaTeksti(string.Empty);
                        ((SpriteRenderer)GameObject.Find("PalkintoPaikkaKuva").GetComponent(typeof(SpriteRenderer))).sprite = controller.imperium.HaeDestinationKuva();
                        ((TextMesh)GameObject.Find("PalkintoDestination").GetComponent(typeof(TextMesh))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, controller.imperium.HaeDestination());
                        ((TextMesh)GameObject.Find("PalkintoDistance").GetComponent(typeof(TextMesh))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, controller.imperium.HaePXDistance()), "px");
                        ((TextMesh)GameObject.Find("PalkintoPassengers").GetComponent(typeof(TextMesh))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, controller.imperium.HaeKerjalaistenMaara());
                        // HaePXDistance is added to the running total BussimatkaYhteensa, which
                        // starts from 0 if the key is absent. Example: a total of 1200 and a
                        // distance of 300 store 1500. Each run of this sequence adds the distance
                        // again, and no PlayerPrefs.Save follows here.
                        PlayerPrefs.SetInt("BussimatkaYhteensa", PlayerPrefs.GetInt("BussimatkaYhteensa", 0) + controller.imperium.HaePXDistance());
                        return Yield(2, new WaitForSeconds(0.5f));
                    }
                }
            }
        }
        
    }
    
    [Serializable]
    internal sealed class ImperiumUpgradeGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// nro picks the upgrade from imperium and also forms its PlayerPrefs key. nro 1 gets extra
        /// handling in both the checks and the follow-up.
        /// </summary>
        internal int nro;
        
        internal PeliController controller;
        
        public ImperiumUpgradeGenerator(int nro, PeliController self_)
        {
            this.nro = nro;
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(nro, controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal ImperiumUpgrade upgrade;
            internal int price;
            /// <summary>
            /// paidWithVC and isRoomUpgrade are set during setup and read again after the answer
            /// arrives, which is why they live in fields.
            /// </summary>
            internal bool paidWithVC;
            internal bool isRoomUpgrade;
            
            internal int nro;
            
            internal PeliController controller;
            
            public Enumerator(int nro, PeliController self_)
            {
                this.nro = nro;
                controller = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        // The checks run in this order, and each ends the run: camera moved,
                        // upgrade at max level, unlock level above controller.level, upgrade 1
                        // while the bus is on a journey. The middle two only log, the first is
                        // silent, and only the last opens a window.
                        if (controller.kameraLiikkunut)
                        {
                            return false;
                        }
                        upgrade = controller.imperium.HaeUpgrade(nro);
                        if (upgrade.OnkoMaxLevel())
                        {
                            Debug.Log("Tavara on max level!");
                            return false;
                        }
                        // Example: unlockLvl 5 with level 4 refuses, and level 5 or more passes.
                        if (upgrade.unlockLvl > controller.level)
                        {
                            Debug.Log("Upgrade on lukittu!");
                            return false;
                        }
                        if (nro == 1 && controller.imperium.matkalla)
                        {
                            controller.AvaaIkkuna("You have to wait until the bus\nis at the waiting area!");
                            return false;
                        }
                        // Price and currency both come from the next-level data, and onkoVC
                        // decides which balance is charged. For card prices, nro 1 changes the
                        // wording from "Upgrade" to "Buy a".
                        price = upgrade.HaeNLvlTiedot().hinta;
                        paidWithVC = upgrade.HaeNLvlTiedot().onkoVC;
                        isRoomUpgrade = nro == 1;
                        if ((!paidWithVC))
                        {
                            controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Upgrade ", upgrade.nimi), "\nfor "), controller.MuotoileRaha(price)), " coins?"));
                        }
                        else
                        {
                            if ((!isRoomUpgrade))
                            {
                                controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Upgrade ", upgrade.nimi), "\nfor "), controller.MuotoileRaha(price)), " Virtual Card"), controller.HaeMonikkopaate(price)), "?"));
                            }
                            else
                            {
                                controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Buy a ", upgrade.nimi), "\nfor "), controller.MuotoileRaha(price)), " Virtual Card"), controller.HaeMonikkopaate(price)), "?"));
                            }
                        }
                        break;
                    }
                }
                if ((controller.YNVastaus == 0))
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if ((controller.YNVastaus != 1))
                {
                    if ((!paidWithVC))
                    {
                        if ((controller.slices >= price))
                        {
                            controller.slices = controller.slices - price;
                            controller.LisaaRahaaKaytetty(price);
                            controller.PaivitaTekstit();
                            controller.TallennaOleelliset();
                        }
                        else
                        {
                            controller.AvaaIkkuna("You don't have\nenough coins\nto buy that.");
                            return false;
                        }
                    }
                    else
                    {
                        if ((controller.setelit >= price))
                        {
                            controller.setelit = controller.setelit - price;
                            controller.vcKaytetty = controller.vcKaytetty + price;
                            controller.PaivitaTekstit();
                            controller.TallennaOleelliset();
                        }
                        else
                        {
                            // Too few cards starts HankiLisaaVC with the full price, while too few
                            // coins only shows a message. Neither path levels up.
                            controller.StartCoroutine_Auto(controller.HankiLisaaVC(price));
                            return false;
                        }
                    }
                    // LevelUp runs only after payment. The shop is then refreshed, and whatever
                    // upgrade.level holds afterwards is stored under ImperiumUpgrade plus nro and
                    // saved at once.
                    upgrade.LevelUp();
                    controller.imperium.PaivitaKauppa();
                    PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("ImperiumUpgrade", nro), upgrade.level);
                    PlayerPrefs.Save();
                    controller.SoitaAani(1);
                    // Upgrade 1 also swaps the shop for the selection view and spawns the choices,
                    // the same steps the fresh Imperium purchase takes.
                    if ((nro == 1))
                    {
                        controller.AvaaImperiumKauppa(false);
                        controller.AvaaImperiumValinta(true);
                        controller.imperium.SpawnaaValittavat();
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }
        
    }
    
    [Serializable]
    internal sealed class CarRideGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;
        
        public CarRideGenerator(PeliController self_)
        {
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameObject ride;
            internal AutoSceneManager sceneManager;
            
            internal PeliController controller;
            
            public Enumerator(PeliController self_)
            {
                controller = self_;
            }
            
            /// <summary>
            /// No prompt here: one setup pass, a 0.1 s wait, then the ride is spawned in state 2.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        // The ride prefab is placed at x = -200 with the controller's rotation.
                        // Its AutoSceneManager is started through the string name "Kaynnista", so
                        // renaming that coroutine breaks this call without a compile error.
                        ride = UnityEngine.Object.Instantiate(controller.ajeluPrefab, new Vector3(-200f, 0f, 0f), controller.transform.rotation);
                        sceneManager = (AutoSceneManager)ride.GetComponent(typeof(AutoSceneManager));
                        sceneManager.StartCoroutine("Kaynnista");
                        // TaskObjPaalle(false) runs after the ride has started, and the run then
                        // ends.
                        controller.TaskObjPaalle(false);
                        YieldDefault(1);
                        return false;
                    }
                    default:
                    {
                        // Refusals in this order: silent during BegChat, a message with the
                        // remaining car time when varasto says the trip cannot start, and silent
                        // when elokuvaKaynnissa is already true.
                        if ((controller.paikkatila == PaikkaTilat.BegChat))
                        {
                            return false;
                        }
                        if ((!controller.varasto.VoidaankoAloittaaAutomatka()))
                        {
                            controller.AvaaIkkuna(Boo.Lang.Runtime.RuntimeServices.op_Addition("Car is not ready!\nPlease wait ", controller.tc.LaskeAika(controller.varasto.HaeAutoaikaJaljella())));
                            return false;
                        }
                        if ((controller.elokuvaKaynnissa))
                        {
                            return false;
                        }
                        // Set before the wait, so a second start during the 0.1 s is refused by
                        // the check above. Nothing in this enumerator sets it back to false.
                        controller.elokuvaKaynnissa = true;
                        return Yield(2, new WaitForSeconds(0.1f));
                    }
                }
            }
        }
        
    }
    
    [Serializable]
    internal sealed class DecorationPurchaseGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;
        
        public DecorationPurchaseGenerator(PeliController self_)
        {
            controller = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }
        
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal VarastoSisustus decoration;
            internal int price;
            internal bool paidWithVC;
            
            internal PeliController controller;
            
            public Enumerator(PeliController self_)
            {
                controller = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        // The decoration under view is read once, and one already marked avattu
                        // ends the run with no prompt.
                        decoration = controller.varasto.HaeTarkasteltavaSisustus();
                        if ((decoration.avattu))
                        {
                            return false;
                        }
                        price = decoration.hinta;
                        // The currency follows the price: 2000 or less is charged in Virtual
                        // Cards, and anything above 2000 in coins. Example: 1500 and exactly 2000
                        // charge setelit, while 2001 charges slices.
                        paidWithVC = decoration.hinta <= 2000;
                        if ((!paidWithVC))
                        {
                            controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Buy ", decoration.nimi), "\nfor "), controller.MuotoileRaha(price)), " coins?"));
                        }
                        else
                        {
                            controller.AvaaIkkunaYN(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Buy ", decoration.nimi), "\nfor "), controller.MuotoileRaha(price)), " Virtual Cards?"));
                        }
                        break;
                    }
                }
                if ((controller.YNVastaus == 0))
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if ((controller.YNVastaus != 1))
                {
                    if ((!paidWithVC))
                    {
                        if ((controller.slices >= price))
                        {
                            controller.slices = controller.slices - price;
                            controller.LisaaRahaaKaytetty(price);
                            controller.PaivitaTekstit();
                            controller.TallennaOleelliset();
                        }
                        else
                        {
                            controller.AvaaIkkuna("You don't have\nenough coins\nto buy that.");
                            return false;
                        }
                    }
                    else
                    {
                        if ((controller.setelit >= price))
                        {
                            controller.setelit = controller.setelit - price;
                            controller.vcKaytetty = controller.vcKaytetty + price;
                            controller.PaivitaTekstit();
                            controller.TallennaOleelliset();
                        }
                        else
                        {
                            controller.StartCoroutine_Auto(controller.HankiLisaaVC(price));
                            return false;
                        }
                    }
                    // OnSisustusOstettu runs only after payment and save have both succeeded.
                    controller.varasto.OnSisustusOstettu();
                    controller.SoitaAani(1);
                    YieldDefault(1);
                }
                return false;
            }
        }
        
    }
}
