using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test begins from an empty engine and empty PlayerPrefs in a file of its own.</summary>
public abstract class Pohja : IDisposable
{
	protected readonly string prefsTiedosto = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	/// <summary>The game reads the device's clock. The tests run in a time zone where it is now eight
	/// in the morning, so that no day changes in the middle of a test, whenever they are run.</summary>
	static Pohja()
	{
		int ero = (8 - DateTime.UtcNow.Hour + 24) % 24;
		if (ero > 14)
			ero -= 24;
		Environment.SetEnvironmentVariable("TZ", ero == 0 ? "Etc/GMT" : "Etc/GMT" + (ero > 0 ? "-" : "+") + Math.Abs(ero));
		TimeZoneInfo.ClearCachedData();
	}

	protected Pohja()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsTiedosto);
		Host.Echo = false;
		Host.Scenes.Clear();
		Host.Reset();
		UnityEngine.Random.InitState(1);
	}

	public void Dispose()
	{
		Host.Reset();
		File.Delete(prefsTiedosto);
	}
}
