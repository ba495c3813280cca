
/// <summary>One level of a shop item: price, bonus, the shop's text and what unlocks it.</summary>
[System.Serializable]
public class KauppaTavaraTiedot {
	
	public int hinta;
	
	public float lisa;
	
	public string tiedot = string.Empty;
	
	public int vaadittavaLevel;
	
	public int vaadittavaYmparistoLevel;
	
}
