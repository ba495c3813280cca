/// <summary>The sounds that MusicManager.SoitaAani takes by name.</summary>
public enum MUD {
	Kolikko,
	Tyonkatkeila,
	Tyonkatkeila2
}
