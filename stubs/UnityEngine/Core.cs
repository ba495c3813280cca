// Stand-in for Unity's Time, Input, Screen, Debug, Application and PlayerPrefs. Time and input
// are set by the host loop; PlayerPrefs live in memory and Save writes them to a plain text file
// named by the environment variable PLAYERPREFS (default PlayerPrefs.txt in the working folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		internal static double aika;
		internal static float askel;
		internal static int ruutu;

		public static float time { get { return (float)aika; } }
		public static float deltaTime { get { return askel; } }
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32
	}

	public static class Input
	{
		internal static bool[] alas = new bool[3];
		internal static bool[] ylos = new bool[3];
		internal static bool[] pohjassa = new bool[3];
		internal static HashSet<KeyCode> painetut = new HashSet<KeyCode>();

		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return alas[button]; }
		public static bool GetMouseButtonUp(int button) { return ylos[button]; }
		public static bool GetMouseButton(int button) { return pohjassa[button]; }
		public static bool GetKeyDown(KeyCode key) { return painetut.Contains(key); }

		internal static void Nollaa()
		{
			for (int i = 0; i < 3; i++)
			{
				alas[i] = false;
				ylos[i] = false;
			}
			painetut.Clear();
		}
	}

	/// <summary>A phone held upright.</summary>
	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Kirjoita(message == null ? "Null" : message.ToString());
		}
	}

	public static class Application
	{
		/// <summary>At the end of the frame every object not kept is destroyed and scene n is built.</summary>
		public static void LoadLevel(int index)
		{
			Host.LataaTasoRuudunLopussa(index);
		}

		public static void Quit()
		{
			Host.lopetusPyydetty = true;
		}

		public static void OpenURL(string url)
		{
			Host.Kirjoita("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> arvot;

		private static Dictionary<string, object> Arvot
		{
			get
			{
				if (arvot == null)
					Lataa();
				return arvot;
			}
		}

		public static string Tiedosto
		{
			get
			{
				string polku = Environment.GetEnvironmentVariable("PLAYERPREFS");
				return string.IsNullOrEmpty(polku) ? "PlayerPrefs.txt" : polku;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object o;
			return Arvot.TryGetValue(key, out o) && o is int ? (int)o : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue)
		{
			object o;
			return Arvot.TryGetValue(key, out o) && o is string ? (string)o : defaultValue;
		}

		public static void SetInt(string key, int value) { Arvot[key] = value; }
		public static void SetString(string key, string value) { Arvot[key] = value ?? string.Empty; }
		public static bool HasKey(string key) { return Arvot.ContainsKey(key); }
		public static void DeleteKey(string key) { Arvot.Remove(key); }
		public static void DeleteAll() { Arvot.Clear(); }

		/// <summary>Writes every key to the file, one a line: type, key and value, tab-separated.</summary>
		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pari in Arvot)
			{
				string tyyppi = pari.Value is int ? "i" : "s";
				string arvo = Convert.ToString(pari.Value, CultureInfo.InvariantCulture);
				sb.Append(tyyppi).Append('\t').Append(Suojaa(pari.Key)).Append('\t').Append(Suojaa(arvo)).Append('\n');
			}
			File.WriteAllText(Tiedosto, sb.ToString());
		}

		/// <summary>Reads the file again, as a new start of the program does.</summary>
		public static void Lataa()
		{
			arvot = new Dictionary<string, object>();
			if (!File.Exists(Tiedosto))
				return;
			foreach (string rivi in File.ReadAllLines(Tiedosto))
			{
				string[] osat = rivi.Split('\t');
				if (osat.Length != 3)
					continue;
				string avain = Pura(osat[1]);
				string arvo = Pura(osat[2]);
				if (osat[0] == "i")
					arvot[avain] = int.Parse(arvo, CultureInfo.InvariantCulture);
				else
					arvot[avain] = arvo;
			}
		}

		private static string Suojaa(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		private static string Pura(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					i++;
					sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}
}
