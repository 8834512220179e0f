/*
 * Opens Android share sheets. shareWithScore and share build the same ACTION_SEND intent, carrying
 * a localized message and a PNG referenced at persistentDataPath/Screenshot.png as a file URI, and
 * differ only in the message. Each wraps the intent in a chooser titled with the app name and
 * starts it from Unity's current activity. The image is only referenced by path, not written here.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SharePlugin : MonoBehaviour {
	/// <summary>
	/// "__Internal" binds to a native function linked into the app binary rather than a separate
	/// library, as Unity does on iOS.
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "_share")]
	 private static extern void _share (string iosPath, string message, string appAddress);
	
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	public static void init () {		
	}

	public static void shareWithScore (int score) {
		// The message text is built from the score passed in.
		string message = LocalizationPlugin.getShareScoreString(score, LocalizationPlugin.SocialPlatform.Others);
		string destination = Application.persistentDataPath+"/Screenshot.png";
		string appName = LocalizationPlugin.getAppName();
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		// Java Intent setters return the intent, so Call is typed with AndroidJavaObject even
		// though the result is ignored.
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		// set text and image
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://"+destination);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);
		// The MIME type tells receiving apps the stream is a PNG image.
		intentObject.Call<AndroidJavaObject>("setType", "image/png");
		// set text
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		// createChooser shows the app picker every time, with appName as the picker's title.
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, appName);
		currentActivity.Call("startActivity", jChooser);
	}

	public static void share () {
		string message = LocalizationPlugin.getShareString(LocalizationPlugin.SocialPlatform.Others);
		string destination = Application.persistentDataPath+"/Screenshot.png";
		string appName = LocalizationPlugin.getAppName();
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		// set text and image
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://"+destination);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);
		intentObject.Call<AndroidJavaObject>("setType", "image/png");
		// set text
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, appName);
		currentActivity.Call("startActivity", jChooser);
	}
}
