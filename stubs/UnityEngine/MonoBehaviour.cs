// Stand-in for UnityEngine.MonoBehaviour: Invoke / InvokeRepeating / CancelInvoke by name and
// coroutines (started at once up to their first yield, by IEnumerator or by name, stopped by name,
// or when their object is made inactive).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool herannyt;
		[NonSerialized] internal bool aloitettu;
		[NonSerialized] internal Action paivitys;
		[NonSerialized] internal bool paivitysHaettu;

		public void Invoke(string methodName, float time)
		{
			Host.LisaaKutsu(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.LisaaKutsu(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Host.PeruKutsut(this, methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.AloitaRutiini(this, routine, null);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return Host.AloitaRutiini(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.AloitaRutiiniNimella(this, methodName, false, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Host.AloitaRutiiniNimella(this, methodName, true, value);
		}

		public void StopCoroutine(string methodName)
		{
			Host.PysaytaRutiinit(this, r => r.nimi == methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class YieldInstruction
	{
	}

	/// <summary>Waits the given seconds of game time; zero waits one frame.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float sekunnit;

		public WaitForSeconds(float seconds)
		{
			sekunnit = seconds;
		}
	}

	/// <summary>A running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour omistaja;
		internal IEnumerator rutiini;
		internal string nimi;
		internal Stack<IEnumerator> sisemmat = new Stack<IEnumerator>();
		internal bool valmis;
		internal int seuraavaRuutu;
		internal double odotaAikaan;
		internal Coroutine odotaRutiinia;
	}
}
