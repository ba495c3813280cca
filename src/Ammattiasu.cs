
/// <summary>The outfit of a profession, as a clothes code.</summary>
[System.Serializable]
public class Ammattiasu {
	
	public string ammatti;
	
	public string koodi;
	
}
