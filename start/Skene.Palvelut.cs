using UnityEngine;
using static Rakentaja;

/// <summary>The outside services' stand-ins (stubs/Palvelut) on the objects that the game messages,
/// and the ultimate donation.</summary>
public static partial class Skene {
	
	private static void Palvelut() {
		O("Mainokset").AddComponent<Mainokset>();
		pcObj.AddComponent<GooglePlay>();
		pcObj.AddComponent<VideoMainokset>();
		pcObj.AddComponent<Sovelluskauppa>();
		pcObj.AddComponent<Jakaminen>();
		pcObj.AddComponent<Ilmoitukset>();
		pcObj.AddComponent<Analytiikka>();
		ResetGamePrestige rgp = O("PrestigeObj").AddComponent<ResetGamePrestige>();
		rgp.pc = pc;
		rgp.tc = tc;
	}
	
}
