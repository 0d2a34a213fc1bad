// Stand-in for UnityScript's runtime library (UnityScript.Lang.Array, a growable list of objects) and
// for Boo's runtime namespace, which ChipManager_BAK names in a using and does not call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;

		public Array ()
		{
			items = new List<object> ();
		}

		public Array (IEnumerable values)
		{
			items = values.Cast<object> ().ToList ();
		}

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } }

		public void RemoveAt (int index)
		{
			items.RemoveAt (index);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
	}
}
