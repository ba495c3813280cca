
/// <summary>One level of a tour upgrade: its text, price and currency.</summary>
[System.Serializable]
public class ImperiumUpgradeTiedot {
	
	public string description;
	
	public int hinta;
	
	public bool onkoVC;
	
}
