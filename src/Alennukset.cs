/// <summary>The sales that JouluMuutokset.MuutaAle sets.</summary>
public enum Alennukset {
	Ystavanpaiva
}
