using System;
using UnityEngine;
using System.Collections;
using System.IO;

public class GeneralSharing : MonoBehaviour 
{
	public static GeneralSharing Instance
	{
		get
		{
			// The instance is created on a new GameObject on first access.
			if( Instance_ == null )
			{
				GameObject obj = new GameObject( "GeneralSharing" );
				Instance_ = obj.AddComponent<GeneralSharing>();
			}
			
			return Instance_;
		}
	}	
	private static GeneralSharing Instance_;

	public static string DefaultImageName = "Screenshot.png";

	void OnAndroidShare( string filePath, string shareMessage )
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

		intentObject.Call<AndroidJavaObject>("setType", "image/*");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), shareMessage);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), Application.productName);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareMessage);

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");		
		AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", filePath);
		// The file is shared as a file URI built with Uri.fromFile.
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile",fileObject);
		
		bool fileExist = fileObject.Call<bool>("exists");
		if(fileExist)
		{
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
		}
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");		
		
		// The chooser is launched from Unity's current activity.
		currentActivity.Call("startActivity", intentObject);
		
	}

	/// <summary>
	/// All areas outside the screen is made up of black color, make sure the screen ratio is matching the device screen ratio
	/// </summary>
	/// <param name="needScreenShot">Indicate if we need a screenshot for sharing</param>
	/// <param name="fileName">If needScreenShot is true, the screenshot name, otherwise the share file name</param>
	/// <param name="shareMessage">The share me message</param>
	public void Share(bool needScreenShot, string fileName, string shareMessage)
	{
		this.StartCoroutine(this.OnShare(needScreenShot, fileName, shareMessage));
	}

	IEnumerator OnShare(bool needScreenShot, string fileName, string shareMessage)
	{
		
		//Caputer the screenshot
		if(needScreenShot)
		{
			// The screenshot is written asynchronously. The fixed 3 s wait gives it time before
			// the path is used.
			Application.CaptureScreenshot( fileName );
			yield return new WaitForSeconds(3.0f);
		}
		
		// With no screenshot, fileName must already name a file inside persistentDataPath.
		string filePath = Application.persistentDataPath + "/"+fileName;
		
		OnAndroidShare(filePath, shareMessage);
	}
}
