
/// <summary>A quest: the question the model asks, its goal, the task's name and the model's outfit.</summary>
[System.Serializable]
public class Taskit {
	
	public string nimi;
	
	public string kysymys;
	
	public int paaty;
	
	public string vKoodi;
	
}
