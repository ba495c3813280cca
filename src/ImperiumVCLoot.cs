
/// <summary>One card loot of a destination: how many cards, and how often it is drawn.</summary>
[System.Serializable]
public class ImperiumVCLoot {
	
	public int maara;
	
	public int todennakoisyys = 1;
	
}
