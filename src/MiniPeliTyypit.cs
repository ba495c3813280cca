/// <summary>The minigames by the number of their "MinipeliPelattu" key.</summary>
public enum MiniPeliTyypit {
	Pong = 0,
	BegChat = 1,
	Stacker = 2,
	Kirjasto = 3,
	Tuplapalkka = 4
}
