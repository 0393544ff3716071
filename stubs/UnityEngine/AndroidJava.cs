// A plain stand-in of the game's Android activity, reached as in Unity through
// AndroidJavaClass("com.unity3d.player.UnityPlayer"): its ads and Facebook share belong to
// the app around the game and are not rebuilt. It keeps the name of each method called.
using System.Collections.Generic;

namespace UnityEngine {

	public class AndroidJavaObject {
		public readonly List<string> calls = new List<string> ();

		/// <summary>
		/// This only records the name, while Unity calls the Java method.
		/// </summary>
		public void Call (string methodName, params object[] args) {
			calls.Add (methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		static readonly AndroidJavaObject currentActivity = new AndroidJavaObject ();

		public AndroidJavaClass (string className) {
		}
		public T GetStatic<T> (string fieldName) {
			return (T)(object)currentActivity;
		}
	}
}
