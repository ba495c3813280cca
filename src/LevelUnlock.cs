
/// <summary>The clothes item that a level unlocks: its type ("hattu", "paita"...) and number, or none.</summary>
[System.Serializable]
public class LevelUnlock {
	
	public string vaatekappale = string.Empty;
	
	public int vaateInd;
	
}
