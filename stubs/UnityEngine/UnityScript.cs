// Stand-in of Unity's UnityScript and Boo runtime libraries (UnityScript.Lang, Boo.Lang.Runtime):
// the few helpers that the scripts, converted from UnityScript, still call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;

		Array(System.Array source) { items = new List<object>(); foreach (object o in source) items.Add(o); }

		public object this[int index] { get { return items[index]; } }

		public static implicit operator Array(System.Array source) { return new Array(source); }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool UnboxBoolean(object value) { return System.Convert.ToBoolean(value); }
	}
}
