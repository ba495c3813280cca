// Stand-in for UnityEngine.Object: names, Instantiate (a deep copy of a prefab's hierarchy and its
// serialized fields, as Unity copies them), Destroy at the end of the frame, DontDestroyOnLoad,
// and == null for a destroyed object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string nimi = string.Empty;

		[NonSerialized] internal bool tuhottu;

		public virtual string name
		{
			get { return nimi; }
			set { nimi = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.tuhottu;
			bool bNull = ReferenceEquals(b, null) || b.tuhottu;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object o)
		{
			return o is Object && this == (Object)o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// The stub writes the type name without its namespace, where Unity's gives it in full, as
		/// in UnityEngine.GameObject.
		/// </summary>
		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
				return;
			Host.TuhoaMyohemmin(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			Transform juuri = go != null ? go.transform : null;
			while (juuri != null && juuri.parent != null)
				juuri = juuri.parent;
			if (juuri != null)
				juuri.gameObject.sailyy = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Kopioi(original, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Kopioi(original, position, rotation);
		}

		private static Object Kopioi(Object original, Vector3? paikka, Quaternion? kierto)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject lahde = original as GameObject;
			if (lahde == null && original is Component)
				lahde = ((Component)original).gameObject;
			// Anything that is neither a GameObject nor a Component comes back as the same object
			// in this stub, where Unity's Instantiate returns a new copy, for example of a
			// ScriptableObject.
			if (lahde == null)
				return original;

			Dictionary<object, object> vastineet = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject kopio = KopioiHierarkia(lahde, null, vastineet);
			kopio.name = lahde.name + "(Clone)";
			foreach (KeyValuePair<object, object> pari in new List<KeyValuePair<object, object>>(vastineet))
			{
				Component c = pari.Key as Component;
				if (c != null && !(c is Transform))
					KopioiKentat(c, (Component)pari.Value, vastineet);
			}
			if (paikka.HasValue)
				kopio.transform.position = paikka.Value;
			if (kierto.HasValue)
				kopio.transform.rotation = kierto.Value;
			Host.Herata(kopio);

			if (original is Component)
				return (Object)vastineet[original];
			return kopio;
		}

		private static GameObject KopioiHierarkia(GameObject lahde, Transform vanhempi, Dictionary<object, object> vastineet)
		{
			GameObject kopio = new GameObject(lahde.name, true);
			vastineet[lahde] = kopio;
			vastineet[lahde.transform] = kopio.transform;
			kopio.omaAktiivinen = lahde.omaAktiivinen;
			kopio.tag = lahde.tag;
			kopio.transform.AsetaVanhempiSuoraan(vanhempi);
			kopio.transform.localPosition = lahde.transform.localPosition;
			kopio.transform.localScale = lahde.transform.localScale;
			kopio.transform.localRotation = lahde.transform.localRotation;
			foreach (Component c in lahde.komponentit)
			{
				if (c is Transform)
					continue;
				Component uusi = (Component)Activator.CreateInstance(c.GetType(), true);
				vastineet[c] = uusi;
				kopio.LiitaKomponentti(uusi);
			}
			Host.Rekisteroi(kopio);
			foreach (Transform lapsi in lahde.transform.lapset)
				KopioiHierarkia(lapsi.gameObject, kopio.transform, vastineet);
			return kopio;
		}

		/// <summary>
		/// Copies what Unity serializes: public fields and [SerializeField] ones that are not static,
		/// readonly or [NonSerialized]. Others keep the value the constructor gave.
		/// </summary>
		internal static void KopioiKentat(object lahde, object kohde, Dictionary<object, object> vastineet)
		{
			Behaviour b = lahde as Behaviour;
			if (b != null)
				((Behaviour)kohde).paalla = b.paalla;
			for (Type t = lahde.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour)
				&& t != typeof(MonoBehaviour) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Sarjallistettava(f))
						continue;
					object arvo = f.GetValue(lahde);
					if (Kopioitava(f.FieldType))
						f.SetValue(kohde, KopioiArvo(arvo, vastineet));
				}
			}
		}

		private static bool Sarjallistettava(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
				return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		private static bool Kopioitava(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && Kopioitava(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Kopioitava(t.GetGenericArguments()[0]);
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface;
		}

		private static object KopioiArvo(object arvo, Dictionary<object, object> vastineet)
		{
			// A null field of a [Serializable] class stays null in the stub's copy, while Unity's
			// serializer gives such a field a new default instance.
			if (arvo == null)
				return null;
			Type t = arvo.GetType();
			if (arvo is Object)
			{
				object vastine;
				if (vastineet.TryGetValue(arvo, out vastine))
					return vastine;
				return arvo;
			}
			if (t.IsPrimitive || t.IsEnum || arvo is string)
				return arvo;
			if (t.IsArray)
			{
				Array lahde = (Array)arvo;
				Array uusi = Array.CreateInstance(t.GetElementType(), lahde.Length);
				for (int i = 0; i < lahde.Length; i++)
					uusi.SetValue(KopioiArvo(lahde.GetValue(i), vastineet), i);
				return uusi;
			}
			if (arvo is IList && t.IsGenericType)
			{
				IList lahde = (IList)arvo;
				IList uusi = (IList)Activator.CreateInstance(t);
				foreach (object o in lahde)
					uusi.Add(KopioiArvo(o, vastineet));
				return uusi;
			}
			if (t.IsValueType)
				return arvo;
			object kopio = Activator.CreateInstance(t, true);
			KopioiKentat(arvo, kopio, vastineet);
			return kopio;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}
}
