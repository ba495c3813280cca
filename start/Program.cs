using System;
using UnityEngine;

/// <summary>Builds scene 0 and carries out the commands of standard input, one a line.</summary>
public static class Program {
	
	public static void Main() {
		Skene.Rekisteroi();
		Host.LoadScene(0);
		Host.Run(Console.In);
	}
	
}
