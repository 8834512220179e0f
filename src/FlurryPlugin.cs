/*
 * Wraps the Flurry Android agent so the game can start a session, end a session and log named
 * events. Each method calls a static method on the agent class through Unity's Java bridge and
 * returns at once in the macOS or Windows editor. The session calls also pass the current Unity
 * activity, while event logging passes only the event name.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class FlurryPlugin : MonoBehaviour
{
	#region iOS functions
	[DllImport ("__Internal")]
	private static extern void _startSession(string apiKey);

	[DllImport ("__Internal")]
	private static extern void _logEvent(string eventName);
	#endregion

	#region Flurry API key
	/// <summary>
	/// Public and static, so it can be set before startSession reads it; the value is passed
	/// unchanged to onStartSession.
	/// </summary>
	public static string API_KEY = "YOUR_FLURRY_API_KEY";
	#endregion

	#region Use this for initialization
	void Start ()
	{
	}
	#endregion

	#region Update is called once per frame
	void Update ()
	{
	}
	#endregion

	#region Start Session
	public static void startSession()
	{
		// AndroidJavaClass needs an Android runtime, so in the editor the method returns before
		// touching the bridge.
		if( Application.platform == RuntimePlatform.OSXEditor ||
		    Application.platform == RuntimePlatform.WindowsEditor )
		{
			return;
		}

		AndroidJavaClass javaAgent = new AndroidJavaClass("com.flurry.android.FlurryAgent");

		// The activity comes from UnityPlayer.currentActivity; the using blocks release both of
		// those Java references, while the agent class is disposed by hand after the call.
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject javaActivity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				javaAgent.CallStatic("onStartSession", javaActivity, API_KEY);
			}
		}
		javaAgent.Dispose();
	}
	#endregion

	#region End Session
	public static void endSession()
	{
		if( Application.platform == RuntimePlatform.OSXEditor ||
		    Application.platform == RuntimePlatform.WindowsEditor )
		{
			return;
		}

		AndroidJavaClass javaAgent = new AndroidJavaClass("com.flurry.android.FlurryAgent");
		
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject javaActivity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				javaAgent.CallStatic("onEndSession", javaActivity);
			}
		}
		javaAgent.Dispose();
	}
	#endregion
	
	#region Log Event
	public static void logEvent( string eventName )
	{
		if( Application.platform == RuntimePlatform.OSXEditor ||
		    Application.platform == RuntimePlatform.WindowsEditor )
		{
			return;
		}

		AndroidJavaClass javaAgent = new AndroidJavaClass("com.flurry.android.FlurryAgent");
		javaAgent.CallStatic("logEvent", eventName);
		javaAgent.Dispose();
	}
	#endregion
}
