// Stand-in for UnityEngine.GameObject: components, active state, Find (active objects only, by
// name) and SendMessage to every MonoBehaviour on the object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> komponentit = new List<Component>();
		[NonSerialized] internal bool omaAktiivinen = true;
		[NonSerialized] internal bool sailyy;
		[NonSerialized] internal bool prefab;
		[NonSerialized] internal bool rekisteroity;
		private Transform muunnos;

		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when a tag not defined in the
		/// project is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name) : this(name, false)
		{
			Host.Rekisteroi(this);
		}

		internal GameObject(string name, bool kopio)
		{
			this.name = name;
			muunnos = new Transform();
			LiitaKomponentti(muunnos);
		}

		public Transform transform { get { return muunnos; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return omaAktiivinen; } }

		public bool activeInHierarchy
		{
			get
			{
				if (tuhottu || prefab)
					return false;
				for (Transform t = muunnos; t != null; t = t.vanhempi)
					if (!t.gameObject.omaAktiivinen)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (omaAktiivinen == value)
				return;
			List<Behaviour> ennen = Host.AktiivisetKaytokset(this);
			omaAktiivinen = value;
			Host.AktiivisuusMuuttui(this, ennen);
		}

		internal void LiitaKomponentti(Component c)
		{
			c.peliObjekti = this;
			komponentit.Add(c);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			LiitaKomponentti(c);
			Host.KomponenttiLisatty(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in komponentit)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentInChildren(type, false);
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return null;
			Component oma = GetComponent(type);
			if (oma != null)
				return oma;
			foreach (Transform lapsi in muunnos.lapset)
			{
				Component c = lapsi.gameObject.GetComponentInChildren(type, includeInactive);
				if (c != null)
					return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> tulos = new List<T>();
			KeraaLapsista(typeof(T), includeInactive, tulos);
			return tulos.ToArray();
		}

		private void KeraaLapsista<T>(Type type, bool includeInactive, List<T> tulos)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in komponentit)
				if (type.IsInstanceOfType(c))
					tulos.Add((T)(object)c);
			foreach (Transform lapsi in muunnos.lapset)
				lapsi.gameObject.KeraaLapsista(type, includeInactive, tulos);
		}

		public T[] GetComponents<T>()
		{
			List<T> tulos = new List<T>();
			foreach (Component c in komponentit)
				if (c is T)
					tulos.Add((T)(object)c);
			return tulos.ToArray();
		}

		/// <summary>The first active object of that name in the scene; prefabs are never found.</summary>
		public static GameObject Find(string name)
		{
			// Only the whole name is compared, so a path with slashes finds nothing here, unlike
			// Unity, which follows it down the hierarchy.
			foreach (GameObject go in Host.Kohteet())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SendMessage(string methodName)
		{
			Host.LahetaViesti(this, methodName, false, null);
		}

		public void SendMessage(string methodName, object value)
		{
			Host.LahetaViesti(this, methodName, true, value);
		}
	}
}
