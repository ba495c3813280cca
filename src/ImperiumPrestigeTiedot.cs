
/// <summary>The tour's beggars, kept through the ultimate donation.</summary>
[System.Serializable]
public class ImperiumPrestigeTiedot {
	
	public int kerjalaistenMaara;
	
	public ImperiumKerjalaisTiedot[] kerjalaiset;
	
	public virtual void Init(int maara) {
		kerjalaistenMaara = maara;
		kerjalaiset = new ImperiumKerjalaisTiedot[maara];
		for (int i = 0; i < maara; i++)
			kerjalaiset[i] = new ImperiumKerjalaisTiedot();
	}
	
}
