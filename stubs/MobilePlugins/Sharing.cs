// Plain stand-in of the mobile services plug-in's sharing and gallery (not rebuilt): shares print
// what would be shared; a gallery save writes the captured screen as a PNG file.
using System;
using System.IO;
using UnityEngine;

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture)
	{
		Debug.Log("Share: native \"" + caption + "\" \"" + message + "\"" + Describe(texture));
	}

	public static void FacebookShare(string message, Texture2D texture)
	{
		Debug.Log("Share: Facebook \"" + message + "\"" + Describe(texture));
	}

	public static void TwitterShare(string message, Texture2D texture)
	{
		Debug.Log("Share: Twitter \"" + message + "\"" + Describe(texture));
	}

	public static void InstagramShare(string message, Texture2D texture)
	{
		Debug.Log("Share: Instagram \"" + message + "\"" + Describe(texture));
	}

	public static void SendMail(string subject, string body, string recipients)
	{
		Debug.Log("Share: mail to " + recipients + " \"" + subject + "\" \"" + body + "\"");
	}

	internal static string Describe(Texture2D texture)
	{
		if (texture == null) return " (no image)";
		return " with a " + texture.width + "x" + texture.height + " image";
	}
}

public static class AndroidSocialGate
{
	public static void StartGooglePlusShare(string message, Texture2D texture)
	{
		Debug.Log("Share: Google+ \"" + message + "\"" + UM_ShareUtility.Describe(texture));
	}
}

public class GallerySaveResult
{
	public bool IsSucceeded { get; private set; }

	public GallerySaveResult(bool succeeded)
	{
		IsSucceeded = succeeded;
	}
}

public class AndroidCamera : SA_Singleton<AndroidCamera>
{
	public event Action<GallerySaveResult> OnImageSaved;

	/// <summary>
	/// Captures the screen and writes it as a PNG to the gallery folder: UNITY_GALLERY_DIR, or
	/// "unity_gallery" under the system temp folder. An empty name gets a time-stamped one.
	/// </summary>
	public void SaveScreenshotToGallery(string name)
	{
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] png = tex.EncodeToPNG();
		Destroy(tex);

		string dir = Environment.GetEnvironmentVariable("UNITY_GALLERY_DIR");
		if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "unity_gallery");
		if (string.IsNullOrEmpty(name)) name = "Screenshot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
		if (!name.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) name += ".png";
		string path = Path.Combine(dir, name);

		bool saved = false;
		try {
			if (png != null && png.Length > 0) {
				Directory.CreateDirectory(dir);
				File.WriteAllBytes(path, png);
				saved = true;
			}
		} catch (Exception e) {
			Debug.Log("Gallery: " + e.Message);
		}
		Debug.Log(saved ? "Gallery: saved " + path : "Gallery: save to " + path + " failed");

		if (OnImageSaved != null) {
			OnImageSaved(new GallerySaveResult(saved));
		}
	}
}
