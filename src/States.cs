/// <summary>What a person on the street is doing.</summary>
public enum States {
	seisoo,
	kavely
}
