using UnityEngine;

/// <summary>A profession: its name, its price for hire (coins; the businessman in virtual cards), the
/// player's level from which it is among the candidates, and its three tasks with their times (seconds)
/// and the wage of the whole task at worker level 1.</summary>
[System.Serializable]
public class Ammatti {
	
	public string nimi;
	
	public int hinta;
	
	public int level;
	
	public string[] tehtavat = new string[3];
	
	public int[] ajat = new int[3];
	
	public int[] palkat = new int[3];
	
}
