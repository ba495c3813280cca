using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PeliController : MonoBehaviour {
	
	// Training for coins (EvalKoulutustehtavaRaha): what has been invested, how many trainings were
	// given, and the stages of the rest-removal achievement.
	private int koulutuksenInvestoidutSliicit;
	private int nPrimaattiKoulutus;
	private int lepomonikko;
	private int lepomonikkoBonus;
	
	/// <summary>Shows place n: its scenery, the beggar's spot, its lanes and, by the clock, the night.</summary>
	public virtual void VaihdaYmparisto(int uusiYmparisto) {
		for (int i = 0; i < paikka.Length; i++)
			paikka[i].paikkaObj.SetActive(i == uusiYmparisto);
		kerjalainen.transform.localPosition = paikka[uusiYmparisto].kerjalaisenPaikka;
		sIhmiset.MuutaRajat(uusiYmparisto);
		AsetaYoObjektit(onYo);
	}
	
	/// <summary>The shop's texts write "coins/min"; the game shows the middle sign as "|" (coins|min).</summary>
	public virtual string VaihdaKeskiMerkki(string teksti) {
		return teksti.Replace("/", "|");
	}
	
	/// <summary>The work window (its candidates' view); closing it ends the hire into a room and the choice
	/// of a worker for the library.</summary>
	public virtual void AvaaTyo(bool avaa) {
		if (avaa) {
			if (tutorial == 8)
				SeuraavaVaihde();
			AvaaTyoNakyma(0);
			return;
		}
		palkkausHuoneeseen = false;
		koulutusValintaPaalla = false;
		if (!tyoObject.activeSelf)
			return;
		tyoObject.SetActive(false);
		subGUI1.SetActive(true);
		if (paikkatila == PaikkaTilat.Tyopaikka)
			cc.tila = 1;
		VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
	}
	
	/// <summary>Opens the work window at view 0 (the candidates), 1 (the own workers) or 2 (the selected
	/// worker); while a worker is chosen for the library, choosing one goes on to the library.</summary>
	public virtual void AvaaTyoNakyma(int uusiNakyma) {
		if (uusiNakyma == 2 && koulutusValintaPaalla) {
			AvaaKirjastoObjektitJosVoi();
			return;
		}
		tyoObject.SetActive(true);
		for (int i = 0; i < tyoNakymat.Length; i++)
			tyoNakymat[i].SetActive(i == uusiNakyma);
		Vector3 paikka = tyoObject.transform.position;
		paikka.y = cc.HaeKameranPaikkaY();
		tyoObject.transform.position = paikka;
		subGUI1.SetActive(false);
		cc.tila = 0;
		tc.PaivitaTyoNakyma(uusiNakyma);
		if (uusiNakyma == 0)
			StartCoroutine(PaivitaRefreshAika());
		VaihdaIkkunaTila(IkkunaTilat.Tyo);
	}
	
	/// <summary>Opens the selected room's view, or closes it; either way the rooms of the building are
	/// set as the save has them.</summary>
	public virtual void AvaaHuoneObjektit(bool avaa) {
		tc.PaivitaHuoneet();
		if (avaa) {
			huoneObject.SetActive(true);
			Vector3 paikka = huoneObject.transform.position;
			paikka.y = cc.HaeKameranPaikkaY();
			huoneObject.transform.position = paikka;
			tc.PaivitaHuoneNakyma();
			subGUI1.SetActive(false);
			cc.tila = 0;
			VaihdaIkkunaTila(IkkunaTilat.Tyohuone);
		} else if (huoneObject.activeSelf) {
			huoneObject.SetActive(false);
			subGUI1.SetActive(true);
			if (paikkatila == PaikkaTilat.Tyopaikka)
				cc.tila = 1;
			VaihdaIkkunaTila(IkkunaTilat.eiMikaan);
		}
	}
	
	public virtual void AsetaPalkkausHuoneeseen(bool huoneeseen) {
		palkkausHuoneeseen = huoneeseen;
	}
	
	/// <summary>The notice of a training for coins: every room's next work starts nro times faster.</summary>
	public virtual void AvaaKaynnistysAika(int nro) {
		StartCoroutine(GeneerinenIkkuna.Viesti("Training", "The next work in every room\nstarts " + (nro + 1) + " times faster!", 4f));
	}
	
	public virtual void AvaaIkkunaKanssa() {
		AvaaIkkuna("Training given!\nTrainings so far: " + nPrimaattiKoulutus + "\nInvested " + MuotoileRaha(koulutuksenInvestoidutSliicit) + " coins");
	}
	
	public virtual void AvaaVaate(string tyyppi, int nro) {
		AvaaVaate(tyyppi, nro, false);
	}
	
	/// <summary>Unlocks the item; one that was locked is told of with the window "You unlocked ...!"
	/// unless the caller tells of it itself (hiljaa: the holidays' own windows, a repeated donation).</summary>
	public virtual void AvaaVaate(string tyyppi, int nro, bool hiljaa) {
		bool avattu = pec.OnkoVaatettaAvattu(tyyppi, nro);
		pec.AvaaVaate(tyyppi, nro);
		if (!avattu && !hiljaa)
			AvaaIkkuna("You unlocked\n" + pec.HaeVaatteenNimi(tyyppi, nro) + "!", pec.HaeVaatteenSprite(tyyppi, nro));
	}
	
	/// <summary>Back from the clothes store: the beggar's outfit is kept, and leaving is the tutorial's
	/// step 14.</summary>
	public virtual void LopetaVaatevaihto() {
		PlayerPrefs.SetString("KerjalaisenVaatekoodi", iKerjalainen.HaeVaateKoodi());
		PlayerPrefs.Save();
		SiirraKamera("Home");
		subGUI1.SetActive(true);
		if (tutorial == 14)
			SeuraavaVaihde();
	}
	
	// ---- Coroutines written as Boo generators ----
	
	/// <summary>TaskSuoritettu as a generator.</summary>
	internal sealed partial class TaskDoneGenerator : Boo.Lang.GenericGenerator<object> {
		
		internal PeliController self_;
		
		public TaskDoneGenerator(PeliController self_) {
			this.self_ = self_;
		}
		
		public override IEnumerator<object> GetEnumerator() {
			return new TaskDoneEnumerator(self_);
		}
	}
	
	/// <summary>LahetaStackeriinViesti as a generator.</summary>
	internal sealed partial class StackGenerator {
		
		internal sealed partial class StackEnumerator {
			
			public override bool MoveNext() {
				switch (_state) {
				case 1:
					return false;
				case 2:
					pino = GameObject.Find("StackerManager");
					pino.SendMessage("AsetaYmparistoLevel", self_.ymparistolevel);
					YieldDefault(1);
					return false;
				default:
					return Yield(2, new WaitForSeconds(3));
				}
			}
		}
	}
	
	/// <summary>AloitaKoulutus as a generator: koulutustehtava is the study (1 - 3), self_ the controller.</summary>
	internal sealed partial class StudyGenerator {
		
		internal int koulutustehtava;
		
		internal PeliController self_;
		
		public StudyGenerator(int koulutustehtava, PeliController self_) {
			this.koulutustehtava = koulutustehtava;
			this.self_ = self_;
		}
		
		public override IEnumerator<WaitForSeconds> GetEnumerator() {
			return new StudyEnumerator(koulutustehtava, self_);
		}
		
		internal sealed partial class StudyEnumerator {
			
			internal int tyoNro;
			
			internal int huoneNro;
			
			internal string tyoNimi;
			
			internal int hinta;
			
			internal int koulutustehtava;
			
			internal PeliController self_;
			
			public StudyEnumerator(int koulutustehtava, PeliController self_) {
				this.koulutustehtava = koulutustehtava;
				this.self_ = self_;
			}
		}
	}
	
	/// <summary>Invoked just after the menu has closed (which turns the bottom bar back on): the bar stays
	/// hidden where it does not belong, in the shop and in the garage.</summary>
	public virtual void VarmistaNapit() {
		if (kauppaObject.activeInHierarchy || paikkatila == PaikkaTilat.Varasto)
			subGUI1.SetActive(false);
	}
	
}
