// Stand-in for Boo.Lang and Boo.Lang.Runtime, the runtime that compiled UnityScript/Boo
// coroutines use: generator classes that keep their place in _state, and string addition.
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	/// <summary>A generator: each enumeration starts a new enumerator.</summary>
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// The enumerator of a generator. MoveNext is written as a switch on _state; Yield stores the
	/// next state and the value, YieldDefault the next state and the default value.
	/// </summary>
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected int _state;
		protected T _current;

		public T Current { get { return _current; } }

		object IEnumerator.Current { get { return _current; } }

		public abstract bool MoveNext();

		public virtual void Reset()
		{
			_state = 0;
			_current = default(T);
		}

		public virtual void Dispose()
		{
		}

		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return true;
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>The + of a string and any value, as UnityScript compiles it.</summary>
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}

namespace UnityScript
{
	/// <summary>Marks the UnityScript namespace that the scripts import; nothing in it is called.</summary>
	public static class UnityScriptNamespace
	{
	}
}

namespace UnityScript.Lang
{
	/// <summary>Marks the UnityScript.Lang namespace that the scripts import; nothing in it is called.</summary>
	public static class UnityScriptLangNamespace
	{
	}
}
