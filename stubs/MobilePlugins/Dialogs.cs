// Plain stand-in of the mobile services plug-in's native dialogs and pop-ups (not rebuilt): they
// print; a dialog waits for the host's YES or NO.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MNDialogResult
{
	YES,
	NO,
}

public class MobileNativeDialog
{
	static readonly List<MobileNativeDialog> open = new List<MobileNativeDialog>();

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message)
	{
		Debug.Log("Dialog: " + title + ": " + message + " [YES/NO]");
		open.Add(this);
	}

	/// <summary>
	/// Host-facing: answers the last opened dialog still waiting. False when none waits.
	/// </summary>
	public static bool Answer(MNDialogResult result)
	{
		if (open.Count == 0) return false;
		MobileNativeDialog dialog = open[open.Count - 1];
		open.RemoveAt(open.Count - 1);
		Debug.Log("Dialog: answered " + result);
		if (dialog.OnComplete != null) {
			dialog.OnComplete(result);
		}
		return true;
	}
}

public class MobileNativeMessage
{
	/// <summary>
	/// Host-facing: the last message shown.
	/// </summary>
	public static string LastTitle { get; private set; }
	public static string LastMessage { get; private set; }

	public MobileNativeMessage(string title, string message)
	{
		LastTitle = title;
		LastMessage = message;
		Debug.Log("Message: " + title + ": " + message);
	}
}

public static class AN_PoupsProxy
{
	public static void showMessage(string title, string message)
	{
		Debug.Log("Pop-up: " + title + ": " + message);
	}
}
