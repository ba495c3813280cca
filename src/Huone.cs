
/// <summary>A room of the company and its state.</summary>
[System.Serializable]
public class Huone {
	
	public int huonetila;
	
}
