// Stand-in for the Unity player's loop: it keeps the scene's objects, runs frames of a fixed length
// (Start before the first Update, Update, coroutines, Invoke, destruction and scene loading at the
// end of the frame), delivers messages, and takes typed commands, one a line: wait, click, tap, key,
// send (the scene's UI buttons only), show, pause, resume and quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Seconds of game time in one frame.</summary>
		public static float FrameStep = 0.05f;

		/// <summary>The builders of the scenes that Application.LoadLevel can ask for, by number.</summary>
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

		/// <summary>Every line that Debug.Log, print, OpenURL, the stand-ins and the host wrote.</summary>
		public static readonly List<string> Output = new List<string>();

		/// <summary>Whether the lines also go to standard output.</summary>
		public static bool Echo = true;

		/// <summary>True once the program has ended (quit, or Application.Quit at the end of a frame).</summary>
		public static bool Ended { get; private set; }

		private class Kutsu
		{
			public MonoBehaviour omistaja;
			public string nimi;
			public double aika;
			public float toisto;
			public int ruutu;
		}

		private static List<GameObject> kohteet = new List<GameObject>();
		private static List<MonoBehaviour> kaytokset = new List<MonoBehaviour>();
		private static List<Coroutine> rutiinit = new List<Coroutine>();
		private static List<Kutsu> kutsut = new List<Kutsu>();
		private static List<KeyValuePair<Object, double>> tuhottavat = new List<KeyValuePair<Object, double>>();
		private static Dictionary<string, MethodInfo> metodit = new Dictionary<string, MethodInfo>();
		private static Dictionary<GameObject, HashSet<string>> napit = new Dictionary<GameObject, HashSet<string>>();
		private static int? ladattavaTaso;
		private static bool ladataan;
		internal static bool lopetusPyydetty;

		// ---- The engine's state ----

		/// <summary>Forgets every object, coroutine and invoke, sets time to zero and reads PlayerPrefs
		/// again from their file: the state of a program that has just started.</summary>
		public static void Reset()
		{
			foreach (GameObject go in kohteet)
				Merkitse(go);
			kohteet = new List<GameObject>();
			kaytokset = new List<MonoBehaviour>();
			rutiinit = new List<Coroutine>();
			kutsut = new List<Kutsu>();
			tuhottavat = new List<KeyValuePair<Object, double>>();
			napit = new Dictionary<GameObject, HashSet<string>>();
			ladattavaTaso = null;
			ladataan = false;
			lopetusPyydetty = false;
			Ended = false;
			Time.aika = 0;
			Time.ruutu = 0;
			Time.askel = FrameStep;
			Input.Nollaa();
			for (int i = 0; i < 3; i++)
				Input.pohjassa[i] = false;
			Output.Clear();
			PlayerPrefs.Lataa();
		}

		internal static IEnumerable<GameObject> Kohteet()
		{
			return kohteet.ToArray();
		}

		/// <summary>Every object of the scene, active or not, in the order they were made.</summary>
		public static List<GameObject> Objects()
		{
			return new List<GameObject>(kohteet);
		}

		/// <summary>Keeps the object and its children out of the scene as a prefab: Find never returns
		/// it, nothing on it runs, and Instantiate makes live copies of it.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (GameObject o in Hierarkia(go))
			{
				o.prefab = true;
				o.rekisteroity = false;
				kohteet.Remove(o);
				foreach (Component c in o.komponentit)
					if (c is MonoBehaviour)
						kaytokset.Remove((MonoBehaviour)c);
			}
			return go;
		}

		internal static void Rekisteroi(GameObject go)
		{
			go.rekisteroity = true;
			kohteet.Add(go);
			foreach (Component c in go.komponentit)
				if (c is MonoBehaviour)
					kaytokset.Add((MonoBehaviour)c);
		}

		internal static void KomponenttiLisatty(Component c)
		{
			GameObject go = c.gameObject;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !go.rekisteroity)
				return;
			kaytokset.Add(mb);
			if (!ladataan && go.activeInHierarchy)
				Heraa(mb);
		}

		private static List<GameObject> Hierarkia(GameObject go)
		{
			List<GameObject> tulos = new List<GameObject>();
			tulos.Add(go);
			foreach (Transform t in go.transform.lapset.ToArray())
				tulos.AddRange(Hierarkia(t.gameObject));
			return tulos;
		}

		private static void Heraa(MonoBehaviour mb)
		{
			if (!mb.herannyt)
			{
				mb.herannyt = true;
				KutsuViesti(mb, "Awake", null);
			}
			if (mb.paalla && !mb.tuhottu && mb.gameObject.activeInHierarchy)
				KutsuViesti(mb, "OnEnable", null);
		}

		/// <summary>Awake and OnEnable on the active scripts of a new hierarchy.</summary>
		internal static void Herata(GameObject juuri)
		{
			if (ladataan || !juuri.rekisteroity)
				return;
			foreach (GameObject o in Hierarkia(juuri))
				foreach (Component c in o.komponentit.ToArray())
					if (c is MonoBehaviour && !((MonoBehaviour)c).herannyt && o.activeInHierarchy && !o.tuhottu)
						Heraa((MonoBehaviour)c);
		}

		internal static List<Behaviour> AktiivisetKaytokset(GameObject go)
		{
			List<Behaviour> tulos = new List<Behaviour>();
			if (!go.rekisteroity)
				return tulos;
			foreach (GameObject o in Hierarkia(go))
				if (o.activeInHierarchy)
					foreach (Component c in o.komponentit)
						if (c is MonoBehaviour)
							tulos.Add((Behaviour)c);
			return tulos;
		}

		internal static void AktiivisuusMuuttui(GameObject go, List<Behaviour> ennen)
		{
			if (!go.rekisteroity)
				return;
			List<Behaviour> nyt = AktiivisetKaytokset(go);
			foreach (Behaviour b in ennen)
			{
				if (nyt.Contains(b))
					continue;
				MonoBehaviour mb = (MonoBehaviour)b;
				PysaytaRutiinit(mb, r => true);
				if (mb.herannyt && mb.paalla)
					KutsuViesti(mb, "OnDisable", null);
			}
			if (ladataan)
				return;
			foreach (Behaviour b in nyt)
				if (!ennen.Contains(b) && b.gameObject.activeInHierarchy && !b.tuhottu)
					Heraa((MonoBehaviour)b);
		}

		internal static void KaytosKytketty(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.herannyt || !mb.gameObject.activeInHierarchy)
				return;
			KutsuViesti(mb, mb.paalla ? "OnEnable" : "OnDisable", null);
		}

		// ---- Destruction and scene loading ----

		internal static void TuhoaMyohemmin(Object obj, float t)
		{
			tuhottavat.Add(new KeyValuePair<Object, double>(obj, Time.aika + t));
		}

		internal static void Tuhoa(Object obj)
		{
			if (obj.tuhottu)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> kaikki = Hierarkia(go);
				foreach (GameObject o in kaikki)
					foreach (Component c in o.komponentit.ToArray())
						if (c is MonoBehaviour)
							Lopeta((MonoBehaviour)c, o.activeInHierarchy);
				go.transform.AsetaVanhempiSuoraan(null);
				foreach (GameObject o in kaikki)
				{
					Merkitse(o);
					kohteet.Remove(o);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp == null)
			{
				obj.tuhottu = true;
				return;
			}
			if (comp is MonoBehaviour)
				Lopeta((MonoBehaviour)comp, comp.gameObject.activeInHierarchy);
			comp.gameObject.komponentit.Remove(comp);
			comp.tuhottu = true;
		}

		private static void Lopeta(MonoBehaviour mb, bool aktiivinen)
		{
			PysaytaRutiinit(mb, r => true);
			PeruKutsut(mb, null);
			if (mb.herannyt && aktiivinen && mb.paalla)
				KutsuViesti(mb, "OnDisable", null);
			if (mb.herannyt)
				KutsuViesti(mb, "OnDestroy", null);
			kaytokset.Remove(mb);
		}

		private static void Merkitse(GameObject go)
		{
			go.tuhottu = true;
			go.rekisteroity = false;
			foreach (Component c in go.komponentit)
			{
				c.tuhottu = true;
				if (c is MonoBehaviour)
					kaytokset.Remove((MonoBehaviour)c);
			}
		}

		internal static void LataaTasoRuudunLopussa(int taso)
		{
			ladattavaTaso = taso;
		}

		/// <summary>Destroys every object that DontDestroyOnLoad did not keep, builds scene n (all its
		/// objects first, then Awake on the active ones) and calls OnLevelWasLoaded(n).</summary>
		public static void LoadScene(int taso)
		{
			foreach (GameObject go in kohteet.ToArray())
				if (!go.tuhottu && go.transform.vanhempi == null && !go.sailyy)
					Tuhoa(go);
			Action rakentaja;
			if (!Scenes.TryGetValue(taso, out rakentaja))
				throw new ArgumentException("Scene " + taso + " is not in the build.");
			int alku = kohteet.Count;
			List<GameObject> vanhat = new List<GameObject>(kohteet);
			ladataan = true;
			try
			{
				rakentaja();
			}
			finally
			{
				ladataan = false;
			}
			foreach (MonoBehaviour mb in kaytokset.ToArray())
				if (!mb.herannyt && !vanhat.Contains(mb.gameObject) && mb.gameObject.activeInHierarchy && !mb.tuhottu)
					Heraa(mb);
			foreach (MonoBehaviour mb in kaytokset.ToArray())
				if (mb.gameObject.activeInHierarchy && !mb.tuhottu)
					KutsuViesti(mb, "OnLevelWasLoaded", new object[] { taso });
		}

		// ---- Messages ----

		private static MethodInfo EtsiMetodi(Type tyyppi, string nimi, object[] argumentit)
		{
			int maara = argumentit == null ? 0 : argumentit.Length;
			string avain = tyyppi.FullName + "." + nimi + "/" + maara + (maara == 1 && argumentit[0] != null ? argumentit[0].GetType().Name : "");
			MethodInfo m;
			if (metodit.TryGetValue(avain, out m))
				return m;
			m = null;
			for (Type t = tyyppi; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo ehdokas in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (ehdokas.Name != nimi)
						continue;
					ParameterInfo[] p = ehdokas.GetParameters();
					if (p.Length != maara)
						continue;
					if (maara == 1 && argumentit[0] != null && !Sopii(p[0].ParameterType, argumentit[0]))
						continue;
					m = ehdokas;
					break;
				}
			metodit[avain] = m;
			return m;
		}

		private static bool Sopii(Type tyyppi, object arvo)
		{
			if (tyyppi.IsInstanceOfType(arvo))
				return true;
			return tyyppi.IsPrimitive && arvo.GetType().IsPrimitive && arvo.GetType() != typeof(bool) && tyyppi != typeof(bool);
		}

		private static object Kutsu_(MonoBehaviour mb, MethodInfo m, object[] argumentit)
		{
			ParameterInfo[] p = m.GetParameters();
			object[] a = argumentit == null ? null : (object[])argumentit.Clone();
			for (int i = 0; a != null && i < a.Length; i++)
				if (a[i] != null && !p[i].ParameterType.IsInstanceOfType(a[i]))
					a[i] = Convert.ChangeType(a[i], p[i].ParameterType, CultureInfo.InvariantCulture);
			try
			{
				object tulos = m.Invoke(mb, a);
				IEnumerator rutiini = tulos as IEnumerator;
				if (rutiini != null)
					AloitaRutiini(mb, rutiini, m.Name);
				return tulos;
			}
			catch (Exception e)
			{
				Raportoi(e);
				return null;
			}
		}

		/// <summary>Calls one of Unity's messages (Awake, Start, OnMouseDown...) if the script has it;
		/// one that returns IEnumerator is started as a coroutine.</summary>
		internal static bool KutsuViesti(MonoBehaviour mb, string nimi, object[] argumentit)
		{
			MethodInfo m = EtsiMetodi(mb.GetType(), nimi, argumentit);
			if (m == null)
				return false;
			Kutsu_(mb, m, argumentit);
			return true;
		}

		internal static void LahetaViesti(GameObject go, string nimi, bool onArvo, object arvo)
		{
			if (!go.activeInHierarchy)
				return;
			bool vastaanotettu = false;
			foreach (Component c in go.komponentit.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.tuhottu)
					continue;
				MethodInfo m = onArvo ? EtsiMetodi(mb.GetType(), nimi, new object[] { arvo }) : null;
				if (m != null)
					Kutsu_(mb, m, new object[] { arvo });
				else if ((m = EtsiMetodi(mb.GetType(), nimi, null)) != null)
					Kutsu_(mb, m, null);
				else
					continue;
				vastaanotettu = true;
			}
			if (!vastaanotettu)
				Kirjoita("SendMessage " + nimi + " has no receiver!");
		}

		// ---- Invoke ----

		internal static void LisaaKutsu(MonoBehaviour mb, string nimi, float aika, float toisto)
		{
			kutsut.Add(new Kutsu { omistaja = mb, nimi = nimi, aika = Time.aika + aika, toisto = toisto, ruutu = Time.ruutu });
		}

		internal static void PeruKutsut(MonoBehaviour mb, string nimi)
		{
			kutsut.RemoveAll(k => k.omistaja == (object)mb && (nimi == null || k.nimi == nimi));
		}

		private static void AjaKutsut()
		{
			foreach (Kutsu k in kutsut.ToArray())
			{
				if (!kutsut.Contains(k))
					continue;
				if (k.omistaja.tuhottu)
				{
					kutsut.Remove(k);
					continue;
				}
				if (Time.ruutu <= k.ruutu || Time.aika + 1e-6 < k.aika)
					continue;
				if (k.toisto >= 0)
					k.aika += Math.Max(k.toisto, FrameStep / 2);
				else
					kutsut.Remove(k);
				MethodInfo m = EtsiMetodi(k.omistaja.GetType(), k.nimi, null);
				if (m == null)
					Kirjoita("Trying to Invoke method: " + k.omistaja.GetType().Name + "." + k.nimi + " couldn't be called.");
				else
				{
					try
					{
						m.Invoke(k.omistaja, null);
					}
					catch (Exception e)
					{
						Raportoi(e);
					}
				}
			}
		}

		// ---- Coroutines ----

		internal static Coroutine AloitaRutiini(MonoBehaviour mb, IEnumerator rutiini, string nimi)
		{
			if (rutiini == null)
				return null;
			if (mb.tuhottu || !mb.gameObject.activeInHierarchy)
			{
				Kirjoita("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine r = new Coroutine { omistaja = mb, rutiini = rutiini, nimi = nimi };
			rutiinit.Add(r);
			Askel(r);
			return r;
		}

		internal static Coroutine AloitaRutiiniNimella(MonoBehaviour mb, string nimi, bool onArvo, object arvo)
		{
			object[] a = onArvo ? new object[] { arvo } : null;
			MethodInfo m = EtsiMetodi(mb.GetType(), nimi, a);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Kirjoita("Coroutine '" + nimi + "' couldn't be started!");
				return null;
			}
			ParameterInfo[] p = m.GetParameters();
			if (a != null && !p[0].ParameterType.IsInstanceOfType(a[0]))
				a[0] = Convert.ChangeType(a[0], p[0].ParameterType, CultureInfo.InvariantCulture);
			IEnumerator rutiini;
			try
			{
				rutiini = (IEnumerator)m.Invoke(mb, a);
			}
			catch (Exception e)
			{
				Raportoi(e);
				return null;
			}
			return AloitaRutiini(mb, rutiini, nimi);
		}

		internal static void PysaytaRutiinit(MonoBehaviour mb, Predicate<Coroutine> ehto)
		{
			foreach (Coroutine r in rutiinit.ToArray())
				if (r.omistaja == (object)mb && ehto(r))
				{
					r.valmis = true;
					rutiinit.Remove(r);
				}
		}

		private static void Askel(Coroutine r)
		{
			while (true)
			{
				IEnumerator e = r.sisemmat.Count > 0 ? r.sisemmat.Peek() : r.rutiini;
				bool jatkuu;
				try
				{
					jatkuu = e.MoveNext();
				}
				catch (Exception ex)
				{
					Raportoi(ex);
					Valmis(r);
					return;
				}
				if (r.valmis)
					return;
				if (!jatkuu)
				{
					if (r.sisemmat.Count > 0)
					{
						r.sisemmat.Pop();
						continue;
					}
					Valmis(r);
					return;
				}
				object y = e.Current;
				IEnumerator sisempi = y as IEnumerator;
				if (sisempi != null)
				{
					r.sisemmat.Push(sisempi);
					continue;
				}
				r.seuraavaRuutu = Time.ruutu + 1;
				r.odotaAikaan = 0;
				r.odotaRutiinia = null;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null)
					r.odotaAikaan = Time.aika + w.sekunnit;
				Coroutine c = y as Coroutine;
				if (c != null)
					r.odotaRutiinia = c;
				return;
			}
		}

		private static void Valmis(Coroutine r)
		{
			r.valmis = true;
			rutiinit.Remove(r);
		}

		private static void AjaRutiinit()
		{
			foreach (Coroutine r in rutiinit.ToArray())
			{
				if (r.valmis)
					continue;
				if (r.omistaja.tuhottu || !r.omistaja.gameObject.activeInHierarchy)
				{
					Valmis(r);
					continue;
				}
				if (Time.ruutu < r.seuraavaRuutu || Time.aika + 1e-6 < r.odotaAikaan)
					continue;
				if (r.odotaRutiinia != null && !r.odotaRutiinia.valmis)
					continue;
				Askel(r);
			}
		}

		// ---- Frames ----

		/// <summary>One frame: time moves one step, the input of the frame is delivered, then Start
		/// (before a script's first Update), Update, coroutines and Invoke run, and at the end of the
		/// frame destroyed objects go, a scene asked for is loaded and a quit is carried out.</summary>
		public static void RunFrame(Action syote = null)
		{
			if (Ended)
				return;
			Time.askel = FrameStep;
			Time.aika += FrameStep;
			Time.ruutu++;
			if (syote != null)
			{
				try
				{
					syote();
				}
				catch (Exception e)
				{
					Raportoi(e);
				}
			}
			foreach (MonoBehaviour mb in kaytokset.ToArray())
			{
				if (mb.aloitettu || !mb.herannyt || mb.tuhottu || !mb.paalla || !mb.gameObject.activeInHierarchy)
					continue;
				mb.aloitettu = true;
				KutsuViesti(mb, "Start", null);
			}
			foreach (MonoBehaviour mb in kaytokset.ToArray())
			{
				if (!mb.aloitettu || mb.tuhottu || !mb.paalla || !mb.gameObject.activeInHierarchy)
					continue;
				if (!mb.paivitysHaettu)
				{
					mb.paivitysHaettu = true;
					MethodInfo m = EtsiMetodi(mb.GetType(), "Update", null);
					if (m != null && m.ReturnType == typeof(void))
						mb.paivitys = (Action)Delegate.CreateDelegate(typeof(Action), mb, m);
				}
				if (mb.paivitys == null)
					continue;
				try
				{
					mb.paivitys();
				}
				catch (Exception e)
				{
					Raportoi(e);
				}
			}
			AjaRutiinit();
			AjaKutsut();
			foreach (KeyValuePair<Object, double> t in tuhottavat.ToArray())
				if (t.Value <= Time.aika + 1e-6)
				{
					tuhottavat.Remove(t);
					Tuhoa(t.Key);
				}
			if (ladattavaTaso.HasValue)
			{
				int taso = ladattavaTaso.Value;
				ladattavaTaso = null;
				try
				{
					LoadScene(taso);
				}
				catch (Exception e)
				{
					Raportoi(e);
				}
			}
			Input.Nollaa();
			if (lopetusPyydetty)
				Quit();
		}

		/// <summary>Runs frames for the given seconds of game time.</summary>
		public static void Wait(float sekunnit)
		{
			int ruudut = (int)Math.Round(sekunnit / FrameStep);
			for (int i = 0; i < ruudut && !Ended; i++)
				RunFrame();
		}

		/// <summary>Taps an active object: OnMouseDown in one frame, OnMouseUp and OnMouseUpAsButton in
		/// the next, with the mouse flags set, as Unity does for an object with a collider. An active
		/// collider that covers the screen in front of it (lower z) catches the tap instead.</summary>
		public static bool Click(string nimi)
		{
			GameObject go = GameObject.Find(nimi);
			if (go == null)
			{
				Kirjoita("click: no active object " + nimi);
				return false;
			}
			GameObject kansi = Kansi(go);
			if (kansi != null)
			{
				Kirjoita("click: " + nimi + " is behind " + kansi.name);
				go = kansi;
			}
			Collider2D[] tormaajat = go.GetComponents<Collider2D>();
			bool kiinni = tormaajat.Length > 0 && Array.TrueForAll(tormaajat, c => !c.enabled);
			Vector3 paikka = go.transform.position;
			Camera kamera = Camera.main;
			if (kamera != null)
				paikka = kamera.WorldToScreenPoint(paikka);
			RunFrame(() =>
			{
				Input.mousePosition = paikka;
				Input.alas[0] = true;
				Input.pohjassa[0] = true;
				if (!kiinni)
					Viesti(go, "OnMouseDown");
			});
			RunFrame(() =>
			{
				Input.ylos[0] = true;
				Input.pohjassa[0] = false;
				if (!kiinni && !go.tuhottu)
				{
					Viesti(go, "OnMouseUp");
					Viesti(go, "OnMouseUpAsButton");
				}
			});
			return !kiinni;
		}

		private static GameObject Kansi(GameObject go)
		{
			Camera kamera = Camera.main;
			if (kamera == null)
				return null;
			float korkeus = 2 * kamera.orthographicSize;
			float leveys = korkeus * Screen.width / Screen.height;
			foreach (GameObject o in kohteet)
			{
				if (o == go || !o.activeInHierarchy || o.transform.position.z >= go.transform.position.z)
					continue;
				foreach (BoxCollider2D b in o.GetComponents<BoxCollider2D>())
					if (b.enabled && b.size.x >= leveys && b.size.y >= korkeus)
						return o;
			}
			return null;
		}

		private static void Viesti(GameObject go, string nimi)
		{
			foreach (Component c in go.komponentit.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.paalla && !mb.tuhottu && go.activeInHierarchy)
					KutsuViesti(mb, nimi, null);
			}
		}

		/// <summary>Presses and releases the mouse, at the given world point or at the middle of the
		/// screen.</summary>
		public static void Tap(float? x = null, float? y = null)
		{
			Vector3 paikka = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			Camera kamera = Camera.main;
			if (x.HasValue && kamera != null)
				paikka = kamera.WorldToScreenPoint(new Vector3(x.Value, y.Value, 0));
			RunFrame(() =>
			{
				Input.mousePosition = paikka;
				Input.alas[0] = true;
				Input.pohjassa[0] = true;
			});
			RunFrame(() =>
			{
				Input.ylos[0] = true;
				Input.pohjassa[0] = false;
			});
		}

		/// <summary>Presses a key for one frame.</summary>
		public static void Key(KeyCode key)
		{
			RunFrame(() => Input.painetut.Add(key));
		}

		/// <summary>Declares UI buttons of the scene that call these methods on a script of the object,
		/// as Unity's scene holds each button's object and method. Only these can be sent.</summary>
		public static void Button(GameObject kohde, params string[] metodit)
		{
			HashSet<string> m;
			if (!napit.TryGetValue(kohde, out m))
				napit[kohde] = m = new HashSet<string>();
			m.UnionWith(metodit);
		}

		/// <summary>What a UI button of the scene does: calls the method on a script of the active object
		/// with the arguments given as text (int, float, true/false or text); an IEnumerator method is
		/// started as a coroutine. Runs one frame. A method that no button of the scene calls is not
		/// called, and while an active UI Image that catches rays lies over the buttons (a panel in
		/// front) no button is pressed.</summary>
		public static bool Send(string nimi, string metodi, params string[] argumentit)
		{
			GameObject go = GameObject.Find(nimi);
			if (go == null)
			{
				Kirjoita("send: no active object " + nimi);
				return false;
			}
			HashSet<string> sallitut;
			if (!napit.TryGetValue(go, out sallitut) || !sallitut.Contains(metodi))
			{
				Kirjoita("send: no button of the scene calls " + nimi + "." + metodi);
				return false;
			}
			foreach (GameObject o in kohteet)
				foreach (UI.Image kuva in o.GetComponents<UI.Image>())
					if (o.activeInHierarchy && kuva.enabled && kuva.raycastTarget)
					{
						Kirjoita("send: " + o.name + " lies over the buttons");
						return false;
					}
			foreach (Component c in go.komponentit.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
					continue;
				for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object[] arvot;
						if (m.Name != metodi || !Muunna(m.GetParameters(), argumentit, out arvot))
							continue;
						RunFrame(() => Kutsu_(mb, m, arvot));
						return true;
					}
			}
			Kirjoita("send: " + nimi + " has no method " + metodi + " for " + argumentit.Length + " arguments");
			return false;
		}

		private static bool Muunna(ParameterInfo[] p, string[] teksti, out object[] arvot)
		{
			arvot = new object[p.Length];
			if (p.Length != teksti.Length)
				return false;
			for (int i = 0; i < p.Length; i++)
			{
				Type t = p[i].ParameterType;
				string s = teksti[i];
				int iArvo;
				float fArvo;
				if (t == typeof(string))
					arvot[i] = s;
				else if (t == typeof(int) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out iArvo))
					arvot[i] = iArvo;
				else if (t == typeof(float) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out fArvo))
					arvot[i] = fArvo;
				else if (t == typeof(bool) && (s == "true" || s == "false"))
					arvot[i] = s == "true";
				else if (t.IsEnum && Enum.IsDefined(t, s))
					arvot[i] = Enum.Parse(t, s);
				else
					return false;
			}
			return true;
		}

		/// <summary>Each active text of the scene (TextMesh, UI.Text, GUIText) as NAME: text.</summary>
		public static List<string> Show()
		{
			List<string> rivit = new List<string>();
			foreach (GameObject go in kohteet)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.komponentit)
				{
					string teksti = null;
					if (c is TextMesh)
						teksti = ((TextMesh)c).text;
					else if (c is UI.Text && ((UI.Text)c).enabled)
						teksti = ((UI.Text)c).text;
					else if (c is GUIText && ((GUIText)c).enabled)
						teksti = ((GUIText)c).text;
					if (!string.IsNullOrEmpty(teksti))
						rivit.Add(go.name + ": " + teksti.Replace("\n", "\\n"));
				}
			}
			foreach (string r in rivit)
				Kirjoita(r);
			return rivit;
		}

		/// <summary>OnApplicationPause(true or false) to every active script.</summary>
		public static void Pause(bool tauko)
		{
			foreach (MonoBehaviour mb in kaytokset.ToArray())
				if (!mb.tuhottu && mb.gameObject.activeInHierarchy)
					KutsuViesti(mb, "OnApplicationPause", new object[] { tauko });
		}

		/// <summary>OnApplicationQuit to every active script, and the program ends.</summary>
		public static void Quit()
		{
			if (Ended)
				return;
			foreach (MonoBehaviour mb in kaytokset.ToArray())
				if (!mb.tuhottu && mb.gameObject.activeInHierarchy)
					KutsuViesti(mb, "OnApplicationQuit", null);
			Ended = true;
		}

		// ---- Commands ----

		/// <summary>Carries out one typed command; false once the program has ended.</summary>
		public static bool Command(string rivi)
		{
			List<string> osat = Jaa(rivi);
			if (osat.Count == 0 || osat[0].StartsWith("#"))
				return !Ended;
			string komento = osat[0];
			float luku;
			if (komento == "wait" && osat.Count == 2 && float.TryParse(osat[1], NumberStyles.Float, CultureInfo.InvariantCulture, out luku))
				Wait(luku);
			else if (komento == "click" && osat.Count == 2)
				Click(osat[1]);
			else if (komento == "tap" && osat.Count == 1)
				Tap();
			else if (komento == "tap" && osat.Count == 3)
				Tap(float.Parse(osat[1], CultureInfo.InvariantCulture), float.Parse(osat[2], CultureInfo.InvariantCulture));
			else if (komento == "key" && osat.Count == 2 && osat[1] == "escape")
				Key(KeyCode.Escape);
			else if (komento == "send" && osat.Count >= 3)
				Send(osat[1], osat[2], osat.GetRange(3, osat.Count - 3).ToArray());
			else if (komento == "show" && osat.Count == 1)
				Show();
			else if (komento == "pause" && osat.Count == 1)
				Pause(true);
			else if (komento == "resume" && osat.Count == 1)
				Pause(false);
			else if (komento == "quit" && osat.Count == 1)
				Quit();
			else
				Kirjoita("Unknown command: " + rivi);
			return !Ended;
		}

		/// <summary>Carries out commands, one a line, until quit or the end of the input; the end of the
		/// input quits.</summary>
		public static void Run(TextReader syote)
		{
			string rivi;
			while (!Ended && (rivi = syote.ReadLine()) != null)
				Command(rivi);
			Quit();
		}

		/// <summary>Words of a command; "double quotes" keep a word with spaces.</summary>
		private static List<string> Jaa(string rivi)
		{
			List<string> osat = new List<string>();
			StringBuilder sana = null;
			bool lainaus = false;
			foreach (char merkki in rivi.Trim())
			{
				if (merkki == '"')
				{
					lainaus = !lainaus;
					if (sana == null)
						sana = new StringBuilder();
				}
				else if (char.IsWhiteSpace(merkki) && !lainaus)
				{
					if (sana != null)
						osat.Add(sana.ToString().Replace("\\n", "\n"));
					sana = null;
				}
				else
				{
					if (sana == null)
						sana = new StringBuilder();
					sana.Append(merkki);
				}
			}
			if (sana != null)
				osat.Add(sana.ToString().Replace("\\n", "\n"));
			return osat;
		}

		// ---- Output ----

		internal static void Kirjoita(string rivi)
		{
			Output.Add(rivi);
			if (Echo)
				Console.WriteLine(rivi);
		}

		/// <summary>Prints an exception as Unity's console does, and the game goes on.</summary>
		internal static void Raportoi(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Kirjoita(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}
}
