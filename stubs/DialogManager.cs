// Stand-in for the dialog box: it prints the dialog with its buttons; Select is the player's press of
// Yes (true) or of the other button (false), and hands it to the callback.
using System;
using UnityEngine;

public class DialogManager {
	public static DialogManager Instance = new DialogManager();

	string yes, no, close;
	Action<bool> callback;

	public void SetLabel(string yes, string no, string close) {
		this.yes = yes;
		this.no = no;
		this.close = close;
	}

	public void ShowSelectDialog(string title, string message, Action<bool> callback) {
		Debug.Log("Dialog: " + title + ": " + message + " [" + yes + "] [" + no + "] [" + close + "]");
		this.callback = callback;
	}

	public void Select(bool yes) => callback(yes);
}
