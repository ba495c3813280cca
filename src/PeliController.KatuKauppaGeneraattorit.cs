/*
 * Runs coroutines nested in PeliController for six flows: paying out a finished task, showing and
 * claiming the daily streak reward, delayed checks, crediting coins gradually, buying shop items,
 * and showing scratch card results. Each enumerator's MoveNext is a hand-written state machine
 * over _state: the default branch does the setup, the numbered states resume after a yielded wait,
 * and state 1 means finished. The flows share state through self_ fields. The daily rewards flow
 * normalizes paiviaPelattuPutkeen and sets saaPainaaReward, so it must run before the claim flow,
 * which does nothing until that flag is true. The claim flow sets rewardArpa, which the scratch
 * result flow reads to decide which screen to reopen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public partial class PeliController : MonoBehaviour
{
	internal sealed partial class TaskDoneGenerator : GenericGenerator<object>
	{
		/// <summary>
		/// Picks a task reward once and then waits one frame at a time until the player is in a
		/// suitable place with no window open. Only then does it show the reward, count the task
		/// and schedule the next one.
		/// </summary>
		[Serializable]
		internal sealed class TaskDoneEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal int[] rahaPalkinnot;

			/// <summary>
			/// True when this reward is paid in Virtual Cards instead of coins. It is chosen once
			/// on entry and reused after every frame of waiting.
			/// </summary>
			internal bool vcPalkinto;

			internal TextMesh textmesh;

			internal SpriteRenderer sr;

			internal int tasksDone;

			internal PeliController self_;

			public TaskDoneEnumerator(PeliController self_)
			{
				this.self_ = self_;
			}

			/// <summary>
			/// On first entry this runs the default branch, which chooses the reward. State 2 skips
			/// that branch, so re-checking the place each frame never rerolls the prize.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					break;
				default:
					// Hides the task UI and sets nTask to -1 before the reward is chosen, so no
					// task stays active while the prize waits to be shown.
					self_.taskMittariObj.SetActive(false);
					self_.taskObj.SetActive(false);
					self_.nTask = -1;
					rahaPalkinnot = new int[] { 15000, 50000, 200000, 500000, 1000000, 2500000 };
					vcPalkinto = false;
					// Random.Range with int bounds excludes the maximum, so 0 or 1 out of 0..2
					// gives a card reward two times in three.
					if (UnityEngine.Random.Range(0, 3) < 2)
					{
						vcPalkinto = true;
					}
					if (vcPalkinto)
					{
						// Card amounts grow with ymparistolevel. Level 2 gives 2 or 3, level 3
						// gives 2 to 4, level 4 gives 2 to 5, and level 5 or more gives 3 to 5.
						// Levels below 2 keep the fixed 2.
						self_.taskPalkinto = 2;
						if (self_.ymparistolevel == 2)
						{
							self_.taskPalkinto = UnityEngine.Random.Range(2, 4);
						}
						else if (self_.ymparistolevel == 3)
						{
							self_.taskPalkinto = UnityEngine.Random.Range(2, 5);
						}
						else if (self_.ymparistolevel == 4)
						{
							self_.taskPalkinto = UnityEngine.Random.Range(2, 6);
						}
						else if (self_.ymparistolevel >= 5)
						{
							self_.taskPalkinto = UnityEngine.Random.Range(3, 6);
						}
					}
					else if (self_.ymparistolevel < rahaPalkinnot.Length)
					{
						// The coin prize is indexed by level. For example, level 3 gives 500000,
						// and any level of 6 or more falls back to the last entry, 2500000.
						self_.taskPalkinto = rahaPalkinnot[self_.ymparistolevel];
					}
					else
					{
						self_.taskPalkinto = rahaPalkinnot[rahaPalkinnot.Length - 1];
					}
					break;
				}

				// The prize may only appear in Kerjays, Tyopaikka or Kirjasto, and only while
				// ikkunatila is eiMikaan. Otherwise state 2 is entered and the same check is
				// repeated next frame.
				if ((self_.paikkatila != PaikkaTilat.Kerjays && self_.paikkatila != PaikkaTilat.Tyopaikka && self_.paikkatila != PaikkaTilat.Kirjasto) || self_.ikkunatila != IkkunaTilat.eiMikaan)
				{
					// YieldDefault yields a null current value, which a Unity coroutine treats as
					// waiting one frame.
					return YieldDefault(2);
				}

				self_.taskPalkintoUI.SetActive(true);
				textmesh = (TextMesh)GameObject.Find("TaskPalkintoTeksti").GetComponent(typeof(TextMesh));
				sr = (SpriteRenderer)GameObject.Find("TaskValuuttaKuva").GetComponent(typeof(SpriteRenderer));
				// The same number is shown for both currencies. Only the colour and the icon
				// sprite below tell coins from cards.
				textmesh.text = string.Empty + self_.MuotoileRaha(self_.taskPalkinto);
				if (vcPalkinto)
				{
					textmesh.color = new Color32(135, 161, 178, 255);
					sr.sprite = self_.rndSpritet[2];
				}
				else
				{
					textmesh.color = new Color32(233, 199, 84, 255);
					sr.sprite = self_.rndSpritet[1];
				}
				self_.SoitaAani(6);
				// PlayerPrefs.GetInt returns 0 for a missing key, so the first completed task
				// brings both counters to 1.
				PlayerPrefs.SetInt("Taskeja", PlayerPrefs.GetInt("Taskeja") + 1);
				PlayerPrefs.SetInt("PaivanTaskit", PlayerPrefs.GetInt("PaivanTaskit") + 1);

                tasksDone = PlayerPrefs.GetInt("Taskeja");

                // The checks use equality, so each achievement fires only on the exact task that
                // reaches 1 or 20, not on later ones.
                if (tasksDone == 1)
				{
					self_.AsetaAchievement(AchisKeys.TASK_1);
				}
				else if (tasksDone == 20)
				{
					self_.AsetaAchievement(AchisKeys.TASK_2);
				}

                // Schedules the next task draw after a delay from ArvoTaskinAika. This happens
                // only once the prize has been shown, never during the wait.
                self_.Invoke("ArvoTask", self_.ArvoTaskinAika());

				// Sets state 1 so any further MoveNext returns false, then ends the coroutine.
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class DailyRewardsGenerator : GenericGenerator<WaitForSeconds>
	{
		/// <summary>
		/// The raw streak length passed in. It is copied into the enumerator and written to
		/// self_.paiviaPelattuPutkeen before being reduced to a box index.
		/// </summary>
		internal int paivatPutkeen;

		internal PeliController self_;

		public DailyRewardsGenerator(int paivatPutkeen, PeliController self_)
		{
			this.paivatPutkeen = paivatPutkeen;
			this.self_ = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new DailyRewardsEnumerator(paivatPutkeen, self_);
		}

		[Serializable]
		internal sealed class DailyRewardsEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal int i;

			internal LoopClamp rb;

			internal SpriteAnimaatio sa;

			internal Transform rc;

			internal LoopClamp rt;

			internal float p;

			internal Vector3 pos;

			internal int paivatPutkeen;

			internal PeliController self_;

			public DailyRewardsEnumerator(int paivatPutkeen, PeliController self_)
			{
				this.paivatPutkeen = paivatPutkeen;
				this.self_ = self_;
			}

			/// <summary>
			/// Opens the daily rewards box once nothing blocks it, marks the earlier days, moves
			/// the arrow to today's box, and after 0.5 s lets the player claim.
			/// ClaimRewardEnumerator relies on the index stored here.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					break;
				case 3:
					// State 3 runs after the 0.5 s intro wait. Claiming is allowed only now, which
					// keeps a tap during the animation from claiming early.
					self_.saaPainaaReward = true;
					YieldDefault(1);
					return false;
				default:
					self_.paiviaPelattuPutkeen = paivatPutkeen;
					// Claiming stays disabled from the start and throughout any waiting for
					// blockers to clear.
					self_.saaPainaaReward = false;
					break;
				}

				// While another window, one of the listed minigame places or a film is active, the
				// box waits a zero-second wait (about one frame) and re-checks this condition.
				if (self_.ikkunaAuki || self_.paikkatila == PaikkaTilat.BegChat || self_.paikkatila == PaikkaTilat.Stacker || self_.paikkatila == PaikkaTilat.Pong || self_.paikkatila == PaikkaTilat.Arpa || self_.elokuvaKaynnissa)
				{
					return Yield(2, new WaitForSeconds(0f));
				}
				// Marks a window as open so other flows that test ikkunaAuki stay out until the
				// claim flow clears it.
				self_.ikkunaAuki = true;
				self_.RewardsLaatikko.SetActive(true);
				// Maps streaks above 5 into 1..5 so there are six day slots, 0..5. For example, 6
				// gives 1, 7 gives 2 and 10 gives 5. Values 0 to 5 stay unchanged.
				if (self_.paiviaPelattuPutkeen > 5)
				{
					if (self_.paiviaPelattuPutkeen % 5 == 0)
					{
						self_.paiviaPelattuPutkeen = 5;
					}
					else
					{
						self_.paiviaPelattuPutkeen = self_.paiviaPelattuPutkeen % 5;
					}
				}
				// Dims the palkinto object and sets sprite 1 on the rewardboksi for every day
				// before today. A streak index of 2 marks boxes 0 and 1.
				i = 0;
				while (i < self_.paiviaPelattuPutkeen)
				{
					rb = (LoopClamp)GameObject.Find("palkinto" + i).GetComponent(typeof(LoopClamp));
					rb.AsetaVariA(0f);
					sa = (SpriteAnimaatio)GameObject.Find("rewardboksi" + i).GetComponent(typeof(SpriteAnimaatio));
					sa.AsetaSprite(1);
					i++;
				}
				// Only the x coordinate of today's box is copied to the rewardsnuoli arrow, so the
				// arrow keeps its own height and depth.
				rc = (Transform)GameObject.Find("rewardboksi" + self_.paiviaPelattuPutkeen).GetComponent(typeof(Transform));
				p = rc.position.x;
				pos = ((Transform)GameObject.Find("rewardsnuoli").GetComponent(typeof(Transform))).position;
				pos.x = p;
				((Transform)GameObject.Find("rewardsnuoli").GetComponent(typeof(Transform))).position = pos;
				((TextMesh)GameObject.Find("RewardsNPaiva").GetComponent(typeof(TextMesh))).text = "Day " + (self_.paiviaPelattuPutkeen + 1);
				// Starts the animation on dailyrewardsteksti. The claim flow stops it and resets
				// its alpha.
				rt = (LoopClamp)GameObject.Find("dailyrewardsteksti").GetComponent(typeof(LoopClamp));
				rt.Kaynnista();
				// Waits 0.5 s, then state 3 sets saaPainaaReward.
				return Yield(3, new WaitForSeconds(0.5f));
			}
		}
	}

	[Serializable]
	internal sealed class ClaimRewardGenerator : GenericGenerator<WaitForSeconds>
	{
		internal PeliController self_;

		public ClaimRewardGenerator(PeliController self_)
		{
			this.self_ = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new ClaimRewardEnumerator(self_);
		}

		[Serializable]
		internal sealed class ClaimRewardEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal LoopClamp rt;

			internal GameObject rewardObj;

			internal LoopClamp rb;

			internal int[] moneyAmounts;

			internal int[] vcAmounts;

			internal int multiplier;

			internal int moneyAmount;

			internal int vcAmount;

			internal bool freeScratch;

			internal int rewardsPaiviaPelattu;

			internal int randomNumber;

			internal Sprite rewardSprite;

			internal SpriteAnimaatio rs;

			internal PeliController self_;

			public ClaimRewardEnumerator(PeliController self_)
			{
				this.self_ = self_;
			}

			/// <summary>
			/// Pays today's daily reward, shows a message, then after two waits closes the box. Day
			/// 1 instead opens a free scratch card.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// Runs 0.8 s after payment. It sets today's box to sprite 1, the same look the
					// rewards box gives already claimed days.
					rs = (SpriteAnimaatio)GameObject.Find("rewardboksi" + self_.paiviaPelattuPutkeen).GetComponent(typeof(SpriteAnimaatio));
					rs.AsetaSprite(1);
					return Yield(3, new WaitForSeconds(0.6f));
				case 3:
					self_.RewardsLaatikko.SetActive(false);
					self_.ikkunaAuki = false;
					// The free scratch card opens only when the camera x is below 120. A
					// ScratchResult message is spawned at x 120.
					if (freeScratch && !(self_.cc.HaeKameranPaikkaX() >= 120f))
					{
						self_.LataaArpa(false);
					}
					YieldDefault(1);
					return false;
				}

				// Without permission from the rewards box this call ends at once and pays nothing.
				if (!self_.saaPainaaReward)
				{
					return false;
				}
				// Clearing the flag straight away means a second tap before the box closes finds
				// it false and cannot pay twice.
				self_.saaPainaaReward = false;
				rt = (LoopClamp)GameObject.Find("dailyrewardsteksti").GetComponent(typeof(LoopClamp));
				rt.Pysayta();
				rt.AsetaVariA(0f);
				// Today's palkinto object is reused later as the sprite for the congratulation
				// window.
				rewardObj = GameObject.Find("palkinto" + self_.paiviaPelattuPutkeen);
				rb = (LoopClamp)rewardObj.GetComponent(typeof(LoopClamp));
				rb.Kaynnista();
				self_.SoitaAani(18);
				moneyAmounts = new int[] { 10000, 20000, 30000, 50000, 100000, 200000 };
				vcAmounts = new int[] { 1, 2, 3, 5, 7, 8, 9, 10 };
				// The multiplier scales coin amounts only. Virtual Card amounts never use it.
				multiplier = self_.HaeVaihtocoinsKerroin();
				moneyAmount = 0;
				vcAmount = 0;
				freeScratch = false;
				rewardsPaiviaPelattu = self_.paiviaPelattuPutkeen;
				// Day 0 pays a fixed 7000 times the multiplier. With a multiplier of 2 that is
				// 14000 coins, credited through LisaaSiivuAnimaatio.
				if (rewardsPaiviaPelattu == 0)
				{
					moneyAmount = 7000 * multiplier;
					self_.StartCoroutine_Auto(self_.LisaaSiivuAnimaatio(moneyAmount, 4));
				}
				else if (rewardsPaiviaPelattu == 1)
				{
					// Day 1 pays nothing directly. rewardArpa tells the scratch result flow to
					// reopen the sub GUI instead of the shop.
					freeScratch = true;
					self_.rewardArpa = true;
				}
				else if (rewardsPaiviaPelattu == 2)
				{
					// Day 2 picks from the first four coin amounts, 10000 to 50000, then
					// multiplies.
					moneyAmount = moneyAmounts[UnityEngine.Random.Range(0, 4)] * multiplier;
					self_.StartCoroutine_Auto(self_.LisaaSiivuAnimaatio(moneyAmount, 4));
				}
				else if (rewardsPaiviaPelattu == 3)
				{
					// Day 3 gives 1 or 2 Virtual Cards.
					vcAmount = vcAmounts[UnityEngine.Random.Range(0, 2)];
					self_.LisaaSeteli(vcAmount);
				}
				else if (rewardsPaiviaPelattu == 4)
				{
					// Day 4 gives 30000 or 50000 coins times the multiplier, plus 1 card.
					moneyAmount = moneyAmounts[UnityEngine.Random.Range(2, 4)] * multiplier;
					vcAmount = 1;
					self_.StartCoroutine_Auto(self_.LisaaSiivuAnimaatio(moneyAmount, 4));
					self_.LisaaSeteli(vcAmount);
				}
				else if (rewardsPaiviaPelattu == 5)
				{
					// Day 5 has three equally likely outcomes. The first is 50000 to 200000 coins,
					// the second is 3 to 7 cards, and the third is 20000 to 100000 coins plus 1 to
					// 3 cards, with coins always multiplied.
					randomNumber = UnityEngine.Random.Range(0, 3);
					if (randomNumber == 0)
					{
						moneyAmount = moneyAmounts[UnityEngine.Random.Range(3, moneyAmounts.Length)] * multiplier;
						self_.StartCoroutine_Auto(self_.LisaaSiivuAnimaatio(moneyAmount, 4));
					}
					else if (randomNumber == 1)
					{
						vcAmount = vcAmounts[UnityEngine.Random.Range(2, 6)];
						self_.LisaaSeteli(vcAmount);
					}
					else
					{
						moneyAmount = moneyAmounts[UnityEngine.Random.Range(1, 5)] * multiplier;
						vcAmount = vcAmounts[UnityEngine.Random.Range(0, 3)];
						self_.StartCoroutine_Auto(self_.LisaaSiivuAnimaatio(moneyAmount, 4));
						self_.LisaaSeteli(vcAmount);
					}
				}
				rewardSprite = ((SpriteRenderer)rewardObj.GetComponent(typeof(SpriteRenderer))).sprite;
				// The message is chosen by which amounts are non-zero. A day that pays nothing and
				// gives no scratch card opens no window.
				if (moneyAmount > 0 && vcAmount == 0 && !freeScratch)
				{
					self_.AvaaIkkuna("Congratulations,\nyou received " + self_.MuotoileRaha(moneyAmount) + " coins!", rewardSprite);
				}
				else if (moneyAmount == 0 && vcAmount > 0 && !freeScratch)
				{
					self_.AvaaIkkuna("Congratulations,\nyou received " + vcAmount + " Virtual Cards!", rewardSprite);
				}
				else if (moneyAmount > 0 && vcAmount > 0)
				{
					self_.AvaaIkkuna("Congratulations,\nyou received " + self_.MuotoileRaha(moneyAmount) + " coins\nand " + vcAmount + " Virtual Cards!", rewardSprite);
				}
				else if (freeScratch)
				{
					self_.AvaaIkkuna("Congratulations,\nyou received\na free Scratch Card!");
				}
				// Waits 0.8 s so the reward animation can play before state 2 changes the box.
				return Yield(2, new WaitForSeconds(0.8f));
			}
		}
	}

	[Serializable]
	internal sealed class MultiplierCheckGenerator : GenericGenerator<WaitForSeconds>
	{
		internal PeliController self_;

		public MultiplierCheckGenerator(PeliController self_)
		{
			this.self_ = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new MultiplierCheckEnumerator(self_);
		}

		[Serializable]
		internal sealed class MultiplierCheckEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal PeliController self_;

			public MultiplierCheckEnumerator(PeliController self_)
			{
				this.self_ = self_;
			}

			/// <summary>
			/// Waits 5 s, calls TarkistaPutoaakoKerroin once, and finishes.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					self_.TarkistaPutoaakoKerroin();
					YieldDefault(1);
					return false;
				default:
					return Yield(2, new WaitForSeconds(5f));
				}
			}
		}
	}

	[Serializable]
	internal sealed class StackCheckGenerator : GenericGenerator<WaitForSeconds>
	{
		internal PeliController self_;

		public StackCheckGenerator(PeliController self_)
		{
			this.self_ = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new StackCheckEnumerator(self_);
		}

		[Serializable]
		internal sealed class StackCheckEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal PeliController self_;

			public StackCheckEnumerator(PeliController self_)
			{
				this.self_ = self_;
			}

			/// <summary>
			/// Waits 14 s, calls TarkistaPutoaakoPino once, and finishes.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					self_.TarkistaPutoaakoPino();
					YieldDefault(1);
					return false;
				default:
					return Yield(2, new WaitForSeconds(14f));
				}
			}
		}
	}

	[Serializable]
	internal sealed class StackFadeGenerator : GenericGenerator<WaitForSeconds>
	{
		internal int pinoNro;

		internal PeliController self_;

		public StackFadeGenerator(int pinoNro, PeliController self_)
		{
			this.pinoNro = pinoNro;
			this.self_ = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new StackFadeEnumerator(pinoNro, self_);
		}

		[Serializable]
		internal sealed class StackFadeEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal int pinoNro;

			internal PeliController self_;

			public StackFadeEnumerator(int pinoNro, PeliController self_)
			{
				this.pinoNro = pinoNro;
				this.self_ = self_;
			}

			/// <summary>
			/// Waits 2 s, then calls aVari(0f) on the rahapinot entry at pinoNro. The index is used
			/// as given.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					self_.rahapinot[pinoNro].aVari(0f);
					YieldDefault(1);
					return false;
				default:
					return Yield(2, new WaitForSeconds(2f));
				}
			}
		}
	}

	[Serializable]
	internal sealed class AddSlicesGenerator : GenericGenerator<WaitForSeconds>
	{
		internal int maara;

		internal int tNro;

		internal PeliController self_;

		public AddSlicesGenerator(int maara, int tNro, PeliController self_)
		{
			this.maara = maara;
			this.tNro = tNro;
			this.self_ = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new AddSlicesEnumerator(maara, tNro, self_);
		}

		[Serializable]
		internal sealed class AddSlicesEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal float aika;

			internal float kerroin;

			internal float kulunut;

			internal int asetetut;

			internal float aikaVali;

			internal float askeleet;

			internal int maaraPerTick;

			internal int loput;

			internal int maara;

			internal int tNro;

			internal PeliController self_;

			public AddSlicesEnumerator(int maara, int tNro, PeliController self_)
			{
				this.maara = maara;
				this.tNro = tNro;
				this.self_ = self_;
			}

			/// <summary>
			/// Credits maara coins in small equal steps over about 1.5 s, then adds the remainder
			/// so the total is exact.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					kulunut += aikaVali;
					break;
				default:
					aika = 1.5f;
					kerroin = 30f;
					kulunut = 0f;
					asetetut = 0;
					aikaVali = 1f / kerroin;
					// The step time is 1/30 s, so askeleet is 1.5 divided by 1/30, which is 45.
					askeleet = aika / aikaVali;
					// The per-step amount is floored. For maara 7000 that is 155. A maara below 45
					// gives 0 per step, so the whole sum is paid by the final remainder.
					maaraPerTick = Mathf.FloorToInt(1f * maara / askeleet);
					break;
				}

				// kulunut grows by 1/30 per step and stops short of 1.5 minus 1/30, giving about
				// 44 steps. The exact count can shift with float rounding, but the remainder below
				// keeps the total exact. For 7000, 44 steps of 155 make 6820, and the remainder is
				// 180.
				if (kulunut < aika - aikaVali)
				{
					self_.LisaaSiivu(maaraPerTick, Vector3.zero, tNro);
					asetetut += maaraPerTick;
					return Yield(2, new WaitForSeconds(aikaVali));
				}
				// asetetut holds the sum already paid, not the number of ticks.
				loput = maara - asetetut;
				// No final call is made when the steps already paid exactly maara.
				if (loput != 0)
				{
					self_.LisaaSiivu(loput, Vector3.zero, tNro);
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class PurchaseGenerator : GenericGenerator<WaitForSeconds>
	{
		internal int nro;

		internal int tyyppiNro;

		internal PeliController self_;

		public PurchaseGenerator(int nro, int tyyppiNro, PeliController self_)
		{
			this.nro = nro;
			this.tyyppiNro = tyyppiNro;
			this.self_ = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new PurchaseEnumerator(nro, tyyppiNro, self_);
		}

		[Serializable]
		internal sealed class PurchaseEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal KauppaTavara upgrade;

			internal int maksu;

			internal string nimi;

			internal bool vc;

			internal string teksti;

			internal int nro;

			internal int tyyppiNro;

			internal PeliController self_;

			public PurchaseEnumerator(int nro, int tyyppiNro, PeliController self_)
			{
				this.nro = nro;
				this.tyyppiNro = tyyppiNro;
				this.self_ = self_;
			}

			/// <summary>
			/// Confirms and pays for a shop item, then applies its effect. tyyppiNro selects the
			/// list (0 cpmUpgrades, 1 powerupUpgrades, 2 ymparistoUpgrades, 3 specials) and nro the
			/// item within it.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					break;
				default:
					// A moved camera ends the purchase at once, with no dialog.
					if (self_.kameraLiikkunut)
					{
						return false;
					}
					// Powerup item 3 cannot be bought while palkkaBoost is on. A message is shown
					// instead.
					if (self_.palkkaBoost && nro == 3 && tyyppiNro == 1)
					{
						self_.AvaaIkkuna("You can't\nupgrade that\nduring the payday");
						return false;
					}
					// Special item 4 is never charged here. It opens the prestige UI only when
					// ymparistolevel is at least 5, and otherwise does nothing.
					if (nro == 4 && tyyppiNro == 3)
					{
						if (self_.ymparistolevel >= 5)
						{
							self_.AvaaPrestigeUI(true);
						}
						return false;
					}
					upgrade = null;
					if (tyyppiNro == 0)
					{
						upgrade = self_.cpmUpgrades[nro];
					}
					else if (tyyppiNro == 1)
					{
						upgrade = self_.powerupUpgrades[nro];
					}
					else if (tyyppiNro == 2)
					{
						upgrade = self_.ymparistoUpgrades[nro];
					}
					else if (tyyppiNro == 3)
					{
						upgrade = self_.specials[nro];
					}
					// An item at its maximum level ends the purchase silently, before any dialog
					// opens.
					if (upgrade.OnkoMaxLevel())
					{
						return false;
					}
					maksu = upgrade.HaeHinta();
					nimi = upgrade.nimi;
					vc = upgrade.luottokortteina;
					if (nro == 1 && tyyppiNro == 2)
					{
						nimi = upgrade.HaeNimi();
					}
					// Item 0 of the ymparistoUpgrades list is priced in Virtual Cards once
					// elainlevel reaches 6, whatever its luottokortteina flag says.
					if (nro == 0 && tyyppiNro == 2 && self_.elainlevel >= 6)
					{
						vc = true;
					}
					// Lists 2 and 3 keep "Buy a". List 0 uses "Buy" and list 1 uses "Upgrade".
					teksti = "Buy a";
					if (tyyppiNro == 0)
					{
						teksti = "Buy";
					}
					else if (tyyppiNro == 1)
					{
						teksti = "Upgrade";
					}
					// The card wording is singular only for a price of exactly 1.
					if (!vc)
					{
						self_.AvaaIkkunaYN(teksti + " " + nimi + "\nfor " + self_.MuotoileRaha(maksu) + " coins?");
					}
					else if (maksu == 1)
					{
						self_.AvaaIkkunaYN(teksti + " " + nimi + " for\n" + self_.MuotoileRaha(maksu) + " Virtual Card?");
					}
					else
					{
						self_.AvaaIkkunaYN(teksti + " " + nimi + " for\n" + self_.MuotoileRaha(maksu) + " Virtual Cards?");
					}
					break;
				}

				// The dialog is polled each frame through zero-second waits. A YNVastaus of 0
				// keeps waiting, 1 cancels, and any other value confirms.
				if (self_.YNVastaus == 0)
				{
					return Yield(2, new WaitForSeconds(0f));
				}
				if (self_.YNVastaus == 1)
				{
					return false;
				}

				// vc decides which single payment block applies. Short coins give a message, while
				// short cards start HankiLisaaVC. Both end the purchase before any effect is
				// applied.
				if (!vc && self_.slices >= maksu)
				{
					self_.slices = self_.slices - maksu;
					self_.LisaaRahaaKaytetty(maksu);
				}
				else if (!vc && self_.slices < maksu)
				{
					self_.AvaaIkkuna("You don't have\nenough coins\nto buy that");
					return false;
				}
				// A card payment also adds to vcKaytetty and saves through TallennaOleelliset. A
				// coin payment is recorded through LisaaRahaaKaytetty.
				if (vc && self_.setelit >= maksu)
				{
					self_.setelit = self_.setelit - maksu;
					self_.vcKaytetty = self_.vcKaytetty + maksu;
					self_.TallennaOleelliset();
				}
				else if (vc && self_.setelit < maksu)
				{
					self_.StartCoroutine_Auto(self_.HankiLisaaVC(maksu));
					return false;
				}

				if (tyyppiNro == 0)
				{
					if (nro == 0)
					{
						self_.maxKolikkoKerroin = (int)upgrade.HaeLisa();
					}
					else if (nro == 9)
					{
						// The coin toss level is set to the current level plus 1 before LevelUp
						// runs below, so it receives the level being bought.
						self_.AsetaCoinTossLevel(upgrade.level + 1);
					}
					else
					{
						// Other cpm items add their HaeLisa value to slicesMin and cpmUpgradeSpm,
						// read at the pre-purchase level.
						self_.slicesMin = self_.slicesMin + upgrade.HaeLisa();
						self_.cpmUpgradeSpm = self_.cpmUpgradeSpm + upgrade.HaeLisa();
					}
					// Buying cpm item 1 during tutorial stage 4, sub-stage 0 moves the tutorial
					// on.
					if (self_.tutorial == 4 && self_.subTutorial == 0 && nro == 1)
					{
						self_.SeuraavaVaihde();
					}
					// The level is raised before it is saved, so PlayerPrefs holds the new level
					// and the max-level achievement can fire on this purchase.
					upgrade.LevelUp();
					PlayerPrefs.SetInt("KauppaCPM" + nro, upgrade.level);
					if (upgrade.OnkoMaxLevel())
					{
						self_.AsetaAchievement(26);
					}
				}
				else if (tyyppiNro == 1)
				{
					// Powerup levels are raised before use. Item 0 sets the shared level, and item
					// n sets powerup n-1.
					upgrade.LevelUp();
					if (nro == 0)
					{
						self_.puc.AsetaPowerupYleisLevel(upgrade.level);
					}
					else
					{
						self_.puc.AsetaPowerupLevel(nro - 1, upgrade.level);
						self_.AsetaPowerUpLevel(nro - 1, upgrade.level);
					}
					PlayerPrefs.SetInt("KauppaPowerup" + nro, upgrade.level);
					if (upgrade.OnkoMaxLevel())
					{
						self_.AsetaAchievement(27);
					}
				}
				else if (tyyppiNro == 2)
				{
					// Only items 0 and 1 of this list have levels. Items 2 to 4 start a film with
					// arguments 1, 0 and 2, and save no level.
					if (nro == 0 || nro == 1)
					{
						upgrade.LevelUp();
					}
					if (nro == 0)
					{
						self_.ElainUpgrade();
					}
					else if (nro == 1)
					{
						self_.StartCoroutine_Auto(self_.OstaYmparisto());
						// After OstaYmparisto starts, entries 0, 1 and 3 of kauppaPaivitetty are
						// reset to 0.
						self_.kauppaPaivitetty[0] = 0;
						self_.kauppaPaivitetty[1] = 0;
						self_.kauppaPaivitetty[3] = 0;
					}
					else if (nro == 2)
					{
						self_.StartCoroutine_Auto(self_.AloitaElokuva(1));
					}
					else if (nro == 3)
					{
						self_.StartCoroutine_Auto(self_.AloitaElokuva(0));
					}
					else if (nro == 4)
					{
						self_.StartCoroutine_Auto(self_.AloitaElokuva(2));
					}
					// Level items save the full data and their level, then flush PlayerPrefs to
					// disk.
					if (nro == 0 || nro == 1)
					{
						self_.TallennaTiedot();
						PlayerPrefs.SetInt("KauppaYmparisto" + nro, upgrade.level);
						PlayerPrefs.Save();
					}
				}
				else if (tyyppiNro == 3)
				{
					// Specials keep no level. Items 0 and 2 call LataaArpa with false and true,
					// and item 3 starts LataaOnnenPyora.
					if (nro == 0)
					{
						self_.LataaArpa(false);
					}
					else if (nro == 2)
					{
						self_.LataaArpa(true);
					}
					else if (nro == 3)
					{
						self_.StartCoroutine_Auto(self_.LataaOnnenPyora());
					}
				}
				// These steps run only after a successful payment: sound, then the list for
				// tyyppiNro is refreshed, then the texts are refreshed.
				self_.musicManager.SoitaAani(1);
				self_.PaivitaKauppa(tyyppiNro);
				self_.PaivitaTekstit();
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class ScratchResultGenerator : GenericGenerator<WaitForSeconds>
	{
		internal int voitto;

		internal bool voittoOnSeteli;

		internal PeliController self_;

		public ScratchResultGenerator(int voitto, bool voittoOnSeteli, PeliController self_)
		{
			this.voitto = voitto;
			this.voittoOnSeteli = voittoOnSeteli;
			this.self_ = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new ScratchResultEnumerator(voitto, voittoOnSeteli, self_);
		}

		[Serializable]
		internal sealed class ScratchResultEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal string tulos;

			internal int voitto;

			internal bool voittoOnSeteli;

			internal PeliController self_;

			public ScratchResultEnumerator(int voitto, bool voittoOnSeteli, PeliController self_)
			{
				this.voitto = voitto;
				this.voittoOnSeteli = voittoOnSeteli;
				this.self_ = self_;
			}

			/// <summary>
			/// Shows the scratch card outcome after 1.5 s, awards it 3 s later, then returns the
			/// camera home and reopens the screen the card came from.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// The text is spawned at x 120, the coordinate the daily claim flow compares
					// the camera against.
					self_.SpawnTeksti(tulos, new Vector3(120f, -3.5f, -2f), 2);
					return Yield(3, new WaitForSeconds(3f));
				case 3:
					// Only a positive win pays. A loss skips the award, sound and task point, but
					// still restores the UI.
					if (voitto > 0)
					{
						if (voittoOnSeteli)
						{
							// Card wins go straight into setelit, while coin wins are credited
							// through LisaaSiivuAnimaatio.
							self_.setelit = self_.setelit + voitto;
							if (voitto == 1)
							{
								self_.AvaaIkkuna("Congratulations,\n\nyou won " + self_.MuotoileRaha(voitto) + "\nvirtual card!");
							}
							else
							{
								self_.AvaaIkkuna("Congratulations,\n\nyou won " + self_.MuotoileRaha(voitto) + "\nvirtual cards!");
							}
						}
						else
						{
							self_.StartCoroutine_Auto(self_.LisaaSiivuAnimaatio(voitto, 4));
							self_.AvaaIkkuna("Congratulations,\n\nyou won\n" + self_.MuotoileRaha(voitto) + " Coins!");
						}
						self_.SoitaAani(6);
						// A win adds a task point only while nTask is 2.
						if (self_.nTask == 2)
						{
							self_.TaskPiste();
						}
					}
					self_.PaivitaTekstit();
					// rewardArpa is set by the daily claim flow. In that case the sub GUI reopens
					// instead of the shop, and the flag is cleared so the next card returns to the
					// shop.
					if (!self_.rewardArpa)
					{
						self_.kauppaObject.SetActive(true);
					}
					else
					{
						self_.AvaaSubGUI1(true);
					}
					self_.SiirraKamera("Home");
					self_.rewardArpa = false;
					YieldDefault(1);
					return false;
				default:
					// A negative voitto leaves tulos null.
					tulos = null;
					if (voitto == 0)
					{
						tulos = "Better luck next time!";
					}
					else if (voitto > 0)
					{
						if (voittoOnSeteli)
						{
							tulos = "You won " + voitto + " virtual cards!";
						}
						else
						{
							tulos = "You won\n" + voitto + " coins!";
						}
					}
					return Yield(2, new WaitForSeconds(1.5f));
				}
			}
		}
	}

	[Serializable]
	internal sealed partial class StackGenerator : GenericGenerator<object>
	{
		internal PeliController self_;

		public StackGenerator(PeliController self_)
		{
			this.self_ = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new StackEnumerator(self_);
		}

		[Serializable]
		internal sealed partial class StackEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			/// <summary>
			/// Holds the object reference across the states of StackEnumerator.
			/// </summary>
			internal GameObject pino;

			internal PeliController self_;

			public StackEnumerator(PeliController self_)
			{
				this.self_ = self_;
			}
		}
	}
}
