
/// <summary>One tour beggar's look: sex, outfit code, shirt and legs.</summary>
[System.Serializable]
public class ImperiumKerjalaisTiedot {
	
	public int imperiumSukupuoli;
	
	public string imperiumVKoodi;
	
	public int imperiumPaita;
	
	public int imperiumJalka;
	
}
