// Stand-in for the Unity engine's Android bridge: there is no Java here, so each call is recorded
// (object, method, arguments) in calls and printed as a line.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {
		public static List<(AndroidJavaObject target, string method, object[] args)> calls = new List<(AndroidJavaObject, string, object[])>();
		public string className;
		public object[] args;

		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
			this.args = args;
		}

		public void Call (string methodName, params object[] args) {
			Record(methodName, args);
		}

		public T Call<T> (string methodName, params object[] args) {
			return Result<T>(Record(methodName, args));
		}

		public void CallStatic (string methodName, params object[] args) {
			Record(methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			return Result<T>(Record(methodName, args));
		}

		// A string field gives its own qualified name; an object field, a new stand-in.
		public T GetStatic<T> (string fieldName) {
			return Result<T>(className + "." + fieldName);
		}

		public void Dispose () {
		}

		public override string ToString () {
			return className;
		}

		private string Record (string methodName, object[] args) {
			calls.Add((this, methodName, args));
			string line = className + "." + methodName + "(" + string.Join(", ", args) + ")";
			Debug.Log("Android: " + line);
			return line;
		}

		private static T Result<T> (string name) {
			return typeof(T) == typeof(string) ? (T)(object)name
				: typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) {
		}
	}
}
