// Stand-in for UnityEngine.Component, Transform and Behaviour. A transform's world position is its
// parent's world position plus its local position; no rotation or scale maths beyond that.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject peliObjekti;

		public GameObject gameObject { get { return peliObjekti; } }

		public Transform transform { get { return peliObjekti.transform; } }

		public override string name
		{
			get { return peliObjekti != null ? peliObjekti.name : base.name; }
			set { if (peliObjekti != null) peliObjekti.name = value; else base.name = value; }
		}

		public Component GetComponent(Type type) { return peliObjekti.GetComponent(type); }
		public T GetComponent<T>() { return peliObjekti.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return peliObjekti.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { peliObjekti.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { peliObjekti.SendMessage(methodName, value); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform vanhempi;
		[NonSerialized] internal List<Transform> lapset = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return vanhempi == null ? localPosition : vanhempi.position + localPosition; }
			set { localPosition = vanhempi == null ? value : value - vanhempi.position; }
		}

		public Quaternion rotation
		{
			// Here rotation reads and writes the local rotation, unlike Unity, where it is the
			// world rotation combined through the parents.
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return vanhempi; }
			set { SetParent(value, true); }
		}

		/// <summary>
		/// Only direct children are compared by whole name, so a path such as a/b gives null here,
		/// unlike Unity, which follows the path down.
		/// </summary>
		public Transform Find(string n)
		{
			foreach (Transform lapsi in lapset)
				if (lapsi.name == n)
					return lapsi;
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(lapset).GetEnumerator();
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 maailma = position;
			List<Behaviour> ennen = Host.AktiivisetKaytokset(gameObject);
			AsetaVanhempiSuoraan(p);
			if (worldPositionStays)
				position = maailma;
			Host.AktiivisuusMuuttui(gameObject, ennen);
		}

		internal void AsetaVanhempiSuoraan(Transform p)
		{
			if (vanhempi != null)
				vanhempi.lapset.Remove(this);
			vanhempi = p;
			if (p != null)
				p.lapset.Add(this);
		}
	}

	/// <summary>A component that can be switched on and off.</summary>
	public class Behaviour : Component
	{
		[NonSerialized] internal bool paalla = true;

		public bool enabled
		{
			get { return paalla; }
			set
			{
				if (paalla == value)
					return;
				paalla = value;
				Host.KaytosKytketty(this);
			}
		}
	}
}
