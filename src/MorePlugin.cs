/*
 * Asks a Java class through Unity's Android bridge to run its "more" method, creating and
 * disposing the Java object within each call.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class MorePlugin : MonoBehaviour
{
	#region iOS functions
	
	[DllImport ("__Internal")]
	private static extern void _more();
	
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
	
	#region More
	public static void more()
	{
		AndroidJavaObject javaObject = new AndroidJavaObject("com.garlavio.more.MorePlugin");
		javaObject.Call ("more");
		javaObject.Dispose();
	}
	#endregion
}
