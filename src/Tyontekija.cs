/// <summary>A worker's own data: name, profession, level and the day of hiring, the room, and the work
/// or rest going on. etuliite 1 is a woman; kerratLepoon is the endurance (the rest after a work is the
/// work's time divided by it); topWorker counts the works done.</summary>
[System.Serializable]
public class Tyontekija {
	
	public string nimi;
	
	public string palkkauspaiva;
	
	public int etuliite;
	
	public int ammattiNro;
	
	public int level = 1;
	
	public int exp;
	
	public int kerratLepoon = 1;
	
	public int topWorker;
	
	public string vKoodi;
	
	public int huone;
	
	public int tehtava = -1;
	
	public int tyoAika;
	
	public int tyoJaljella;
	
	public int palkka;
	
	public float palkkaMin;
	
	public int lepoJaljella;
	
	public virtual void NimeaTyontekija(string uusiNimi) {
		nimi = uusiNimi;
	}
	
}
