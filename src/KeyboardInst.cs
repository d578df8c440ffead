using UnityEngine;

/// <summary>
/// A text field edited with the device's on-screen keyboard.
/// </summary>
public class KeyboardInst : MonoBehaviour {

	public TextMesh ValueTM;

	public string Value;

	public event SimpleDelegate KeyboardClose;

	TouchScreenKeyboard keyboard;

	public void SetValue (string value) {
		Value = value;
		ValueTM.text = value;
	}

	/// <summary>
	/// Reached by this object's Button ClickEvent (OnlyOnSelf).
	/// </summary>
	public void OpenKeyboard () {
		if (TouchScreenKeyboard.isSupported) {
			keyboard = TouchScreenKeyboard.Open (Value);
		} else {
			PopupMessages.Me.NativeKeyboardMessage ();
		}
	}

	void Update () {
		if (keyboard != null && keyboard.done) {
			SetValue (keyboard.text);
			keyboard = null;
			if (KeyboardClose != null) KeyboardClose ();
		}
	}

}
