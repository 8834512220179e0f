/*
 * Shows a one-button alert by passing the title, message and button text to a Java class through
 * Unity's Android bridge.
 */
using UnityEngine;

public class AlertPlugin : MonoBehaviour
{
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

	#region alert
	public static void alert( string title, string message, string positiveButton )
	{
		AndroidJavaObject javaAlert = new AndroidJavaObject("com.garlavio.alert.AlertPlugin");
		javaAlert.Call ("alert",
		                     title,
		                     message,
		                     positiveButton);
		// Disposing releases the Java reference made for this one call.
		javaAlert.Dispose();
	}
	#endregion
}
