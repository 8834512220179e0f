/*
 * Prepares and triggers a rating prompt on Android. init localizes the title, message and three
 * button labels and hands them to a Java class, and review calls that class's "review" method.
 * init returns early in the macOS and Windows editors, while review has no such check.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ReviewPlugin : MonoBehaviour
{
	#region iOS functions
	
	[DllImport ("__Internal")]
	private static extern void _init( string appID );

	[DllImport ("__Internal")]
	private static extern void _review();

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


	#region Android functions
	public static void init()
	{
		if( Application.platform == RuntimePlatform.OSXEditor ||
		    Application.platform == RuntimePlatform.WindowsEditor )
		{
			return;
		}

		// Each label is an English key run through getLocalString, so it must match that table
		// exactly or the English key is shown.
		string title = LocalizationPlugin.getLocalString("Review");
		string message = LocalizationPlugin.getLocalString("If you enjoy playing this game, would you mind taking a moment to rate it?\nIt won't take more than a minute.\nThanks for your support!");
		string positiveButton = LocalizationPlugin.getLocalString("Rate it");
		string neutralButton = LocalizationPlugin.getLocalString("No, Thanks");
		string negativeButton = LocalizationPlugin.getLocalString("Later");

		// The Java object is created and disposed within this call; init and review each build a
		// fresh one.
		AndroidJavaObject javaObject = new AndroidJavaObject("com.garlavio.review.ReviewPlugin");
		javaObject.Call ("init",
		                        title,
		                        message,
		                        positiveButton,
		                        neutralButton,
		                        negativeButton);
		javaObject.Dispose();
	}

	public static void review()
	{
		AndroidJavaObject javaObject = new AndroidJavaObject("com.garlavio.review.ReviewPlugin");
		javaObject.Call ("review");
		javaObject.Dispose();
	}
	#endregion
}
