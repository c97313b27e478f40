// A small replacement for the UnityScript and Boo runtime libraries, with only the members the
// scripts in src/ call.
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's + on a string: the string joined with the value's text.
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}

namespace UnityScript.Lang
{
	// UnityScript's growable Array.
	public class Array
	{
		private readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } }

		public void Push(object value)
		{
			items.Add(value);
		}
	}
}
