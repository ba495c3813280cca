
/// <summary>A worker's own data: name, profession, level and the day of hiring.</summary>
[System.Serializable]
public class Tyontekija {
	
	public string nimi;
	
	public string palkkauspaiva;
	
	public virtual void NimeaTyontekija(string uusiNimi) {
		nimi = uusiNimi;
	}
	
}
