
/// <summary>A type of clothes ("paita", "housut", "kengat", "hattu", "lasit", "parta", "hiukset") and its items.</summary>
[System.Serializable]
public class Vaatetyyppi {
	
	public string nimi;
	
	public Vaatekappale[] kappaleet;
	
}
