/// <summary>Where the camera is: the street, the workplace, the library, the minigames or the garage.</summary>
public enum PaikkaTilat {
	Kerjays,
	Tyopaikka,
	Kirjasto,
	Vaatevaihto,
	Arpa,
	Pong,
	BegChat,
	Stacker,
	Varasto
}
