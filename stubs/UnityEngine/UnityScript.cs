// Replacement for the UnityScript runtime that the scripts turned out of UnityScript call (Boo.Lang.Runtime.RuntimeServices,
// UnityScript.Lang.Array and UnityBuiltins): string joining as UnityScript did it, a list whose index setter grows it,
// and number parsing with the invariant culture.
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) => a + b;
		public static string op_Addition(string a, object b) => a + Str(b);
		public static string op_Addition(object a, string b) => Str(a) + b;

		public static bool EqualityOperator(object a, object b) => a == null ? b == null : a.Equals(b);

		static string Str(object o) => o is float f ? f.ToString(CultureInfo.InvariantCulture) : o?.ToString();
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public object this[int index]
		{
			get => items[index];
			set { while (items.Count <= index) items.Add(null); items[index] = value; }
		}

		public void Clear() => items.Clear();
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
		public static float parseFloat(string value) => float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
		public static float parseFloat(int value) => value;
	}
}
