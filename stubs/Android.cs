// Stand-in for Unity's bridge to Android Java objects: no Android is here. An object keeps what is
// set on it; a static field reads as its own name; starting an activity prints the share it holds.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public AndroidJavaObject (string className, params object[] args) { }

		public T Call<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return (T)(object)this;
		}

		public void Call (string methodName, params object[] args)
		{
			if (methodName == "putExtra") {
				values [(string)args [0]] = args [1];
			} else if (methodName == "startActivity") {
				var chooser = ((AndroidJavaObject)args [0]).values;
				var intent = ((AndroidJavaObject)chooser ["intent"]).values;
				Engine.Print ("Share " + intent ["setAction"] + " " + intent ["setType"] + " via \"" + chooser ["title"] + "\": " + intent ["EXTRA_TEXT"]);
			} else {
				values [methodName] = args [0];
			}
		}

		public T GetStatic<T> (string fieldName) =>
			typeof (T) == typeof (string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject (fieldName);

		/// <summary>
		/// Only createChooser(intent, title) is called: the result holds both.
		/// </summary>
		public T CallStatic<T> (string methodName, params object[] args)
		{
			var result = new AndroidJavaObject (methodName);
			result.values ["intent"] = args [0];
			result.values ["title"] = args [1];
			return (T)(object)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
