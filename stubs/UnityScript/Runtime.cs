// Stand-in for the Boo and UnityScript runtimes that the compiled UnityScript code calls (Boo.Lang.Runtime,
// UnityScript.Lang): dynamic conversion and equality, a dynamic Array, and enumeration with write-back.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang
{
	// The namespace the compiled scripts import; what they use of it lives in Boo.Lang.Runtime.
	internal static class Namespace { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Converts a dynamically typed value to a type, as a cast in UnityScript does.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType))
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot cast from '" + value.GetType() + "' to '" + toType + "'.");
		}

		// UnityScript's ==: numbers compare by value whatever their type.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			return lhs.Equals(rhs);
		}

		static bool IsNumber(object o) { return o is int || o is float || o is double || o is long || o is short || o is byte || o is decimal || o is uint; }

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + Text(rhs); }
		public static string op_Addition(object lhs, string rhs) { return Text(lhs) + rhs; }

		static string Text(object o) { return o is IFormattable ? ((IFormattable)o).ToString(null, CultureInfo.InvariantCulture) : (o == null ? "" : o.ToString()); }
	}
}

namespace UnityScript.Lang
{
	// UnityScript's Array: a list of any values that grows and shrinks at either end.
	public class Array : CollectionBase
	{
		public Array() { }
		public Array(IEnumerable items) { foreach (object o in items) InnerList.Add(o); }
		public Array(params object[] items) : this((IEnumerable)items) { }

		public object this[int index] { get { return InnerList[index]; } set { InnerList[index] = value; } }

		public int length
		{
			get { return InnerList.Count; }
			set
			{
				while (InnerList.Count > value) InnerList.RemoveAt(InnerList.Count - 1);
				while (InnerList.Count < value) InnerList.Add(null);
			}
		}

		public int Add(object value) { return InnerList.Add(value); }
		public object Pop() { object last = InnerList[InnerList.Count - 1]; InnerList.RemoveAt(InnerList.Count - 1); return last; }
		public object Shift() { object first = InnerList[0]; InnerList.RemoveAt(0); return first; }
		public int Unshift(params object[] values) { InnerList.InsertRange(0, values); return InnerList.Count; }
	}

	public static class Extensions
	{
		public static int get_length(string s) { return s.Length; }
		public static int get_length(System.Array a) { return a.Length; }
	}

	public static class UnityRuntimeServices
	{
		public static readonly IEnumerator EmptyEnumerator = new object[0].GetEnumerator();

		// Enumerates a collection so that a loop may write each item back (Update).
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return EmptyEnumerator;
			IList list = obj as IList;
			if (list != null) return new ListEnumerator(list);
			IEnumerable e = obj as IEnumerable;
			if (e != null) return e.GetEnumerator();
			return new object[] { obj }.GetEnumerator();
		}

		public static void Update(IEnumerator e, object newValue)
		{
			ListEnumerator le = e as ListEnumerator;
			if (le != null) le.list[le.index] = newValue;
		}

		sealed class ListEnumerator : IEnumerator
		{
			internal readonly IList list;
			internal int index = -1;
			internal ListEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}
	}
}
