/*
 * Gathers a support address, a localized subject and a localized body prompt, and hands all three
 * to a Java class through Unity's Android bridge in a single call.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class AdvicePlugin : MonoBehaviour
{
	#region iOS functions
	
	[DllImport ("__Internal")]
	private static extern void _advice(string email, string subject, string body);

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

	#region Advice
	public static void advice()
	{
		Debug.Log ("Advice Call");
		string email = "support@mail.example";
		string subject = LocalizationPlugin.getLocalString("Advice");
		string body = LocalizationPlugin.getAdviceString();
		
		// The Java object is created for this call and disposed right after it, so no bridge
		// reference outlives the call.
		AndroidJavaObject javaObject = new AndroidJavaObject("com.garlavio.advice.AdvicePlugin");
		javaObject.Call ("advice",
		                     email,
		                     subject,
		                     body);
		javaObject.Dispose();
	}
	#endregion
}
