
/// <summary>The statistics that the ultimate donation keeps.</summary>
[System.Serializable]
public class Statsit {
	
	public int ennatysCPM;
	
	public int kolikoitaHeitetty;
	
	public int rahaaKaytetty;
	
	public int vcKaytetty;
	
	public int suoritetutTaskit;
	
	public int pongVoitot;
	
	public int bussimatka;
	
	public int[] prestiget = new int[3];
	
}
