using UnityEngine;
using System;

/// <summary>Formatting of money and times, string arrays, and the tour beggars' comments.</summary>
public static class Tietoja {
	
	/// <summary>12345 gives "12,345".</summary>
	public static string MuotoileRahamaara(int maara) {
		return string.Format("{0:#,###0}", maara);
	}
	
	/// <summary>Rounded to three significant figures: 1,234,567 gives "1.23m", 12,345 gives "12.3k".</summary>
	public static string MuotoilejaPyoristaRahamaara2(int maara) {
		if (maara >= 1000000)
			return Pyorista(maara / 1000000f) + "m";
		if (maara >= 10000)
			return Pyorista(maara / 1000f) + "k";
		return MuotoileRahamaara(maara);
	}
	
	private static string Pyorista(float luku) {
		if (luku >= 100)
			return luku.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
		if (luku >= 10)
			return luku.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);
		return luku.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
	}
	
	/// <summary>Seconds as "1h 05m", "4m 09s" or "9s", in gold.</summary>
	public static string HaeMuotoiltuAikaKulta(int sekunnit) {
		return HaeMuotoiltuAikaCustom(sekunnit, "D8B24AFF");
	}
	
	/// <summary>Seconds as "1h 05m", "4m 09s" or "9s", the numbers in the given colour.</summary>
	public static string HaeMuotoiltuAikaCustom(int sekunnit, string vari) {
		int h = sekunnit / 3600;
		int m = (sekunnit % 3600) / 60;
		int s = sekunnit % 60;
		string alku = "<color=#" + vari + ">";
		string loppu = "</color>";
		if (h > 0)
			return alku + h + loppu + "h " + alku + m.ToString("00") + loppu + "m";
		if (m > 0)
			return alku + m + loppu + "m " + alku + s.ToString("00") + loppu + "s";
		return alku + s + loppu + "s";
	}
	
	/// <summary>The index after (or before) the given one, going round.</summary>
	public static int SeuraavanIndeksi(int pituus, int nykyinen, bool eteenpain) {
		if (eteenpain)
			return (nykyinen + 1) % pituus;
		return (nykyinen - 1 + pituus) % pituus;
	}
	
	/// <summary>{1,0,3} gives "1,0,3".</summary>
	public static string RakennaStrTaulukko(int[] taulukko) {
		return string.Join(",", Array.ConvertAll(taulukko, i => i.ToString()));
	}
	
	/// <summary>"1,0,3" gives {1,0,3}.</summary>
	public static int[] PuraStrTaulukko(string teksti) {
		if (string.IsNullOrEmpty(teksti))
			return new int[0];
		return Array.ConvertAll(teksti.Split(','), s => int.Parse(s.Trim()));
	}
	
	private static string[] miestenNimet = new string[] {"Jack", "Harry", "Oscar", "Charlie", "Leo", "Max", "Oliver", "Henry", "Archie", "Theo", "Frank", "Walter", "Eddie", "Bruno", "Stan"};
	
	private static string[] naistenNimet = new string[] {"Emma", "Olivia", "Lily", "Ruby", "Grace", "Chloe", "Alice", "Mia", "Ella", "Rose", "Ivy", "Nora", "Lucy", "Hazel", "Edith"};
	
	/// <summary>A first name for a man or a woman.</summary>
	public static string ArvoNimi(bool nainen) {
		string[] nimet = nainen ? naistenNimet : miestenNimet;
		return nimet[UnityEngine.Random.Range(0, nimet.Length)];
	}
	
	private static string[] bussiodotusKommentit = new string[] {"Where's the bus?", "Are we there yet?", "I could beg here too...", "Road trip!", "Who's driving?", "I hope there's room\nfor the coins.", "Penny for your thoughts?", "I call the window seat!"};
	
	/// <summary>What a tour beggar says while waiting at the bus stop.</summary>
	public static string ArvoBussiodotusKommentti() {
		return bussiodotusKommentit[UnityEngine.Random.Range(0, bussiodotusKommentit.Length)];
	}
	
}
