using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test begins from an empty engine and empty PlayerPrefs in a file of its own.</summary>
public abstract class Pohja : IDisposable
{
	protected readonly string prefsTiedosto = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected Pohja()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsTiedosto);
		Host.Echo = false;
		Host.Scenes.Clear();
		Host.Reset();
	}

	public void Dispose()
	{
		Host.Reset();
		File.Delete(prefsTiedosto);
	}
}
