using System.Collections;
using UnityEngine;
using IxlaVel.Gaming.Engine;

/// <summary>
/// The one popup window. Each ShowPopup shape fills what it does not pass from Defaults, except
/// the popup type, which is Normal when not passed.
/// </summary>
public class PopupManager : Singleton<PopupManager> {

	public GameObject Window;
	public TextMesh TitleTM;
	public TextMesh MessageTM;
	public GameObject YesBtn, NoBtn, OkBtn, CloseBtn;
	public GameObject CoinsGrp;
	public TextMesh CoinsTM;
	public Vector3 CenterPos, TopPos, BottomPos;
	public PopupDefaultValues Defaults = new PopupDefaultValues ();

	public PopupTypes PopupType { get; set; }

	public bool IsShown { get; private set; }

	public event PopupClick PopupClicked;

	private Coroutine autoHide;

	void Awake () {
		PopupManager.Me = this;
	}

	public void ShowPopup (string msg, ButtonSchemes scheme, PopupLocations location, float autoHideAfter, double charSize) {
		Show (string.Empty, msg, scheme, PopupTypes.Normal, location, autoHideAfter, charSize, Defaults.IsShowCoins);
	}

	public void ShowPopup (string title, string msg, ButtonSchemes scheme, PopupTypes type, PopupLocations location, double charSize, bool isShowCoins = false) {
		Show (title, msg, scheme, type, location, Defaults.AutoHideAfter, charSize, isShowCoins);
	}

	public void ShowPopup (string title, string msg, ButtonSchemes scheme, PopupTypes type, PopupLocations location, float autoHideAfter, double charSize) {
		Show (title, msg, scheme, type, location, autoHideAfter, charSize, Defaults.IsShowCoins);
	}

	public void ShowPopup (string title, string msg, ButtonSchemes scheme, double charSize) {
		Show (title, msg, scheme, PopupTypes.Normal, Defaults.Location, Defaults.AutoHideAfter, charSize, Defaults.IsShowCoins);
	}

	public void ShowPopup (string msg, ButtonSchemes scheme, PopupTypes type, PopupLocations location, double charSize) {
		Show (string.Empty, msg, scheme, type, location, Defaults.AutoHideAfter, charSize, Defaults.IsShowCoins);
	}

	void Show (string title, string msg, ButtonSchemes scheme, PopupTypes type, PopupLocations location, float autoHideAfter, double charSize, bool isShowCoins) {
		TitleTM.text = title;
		MessageTM.text = msg;
		MessageTM.characterSize = (float)charSize;

		YesBtn.SetActive (scheme == ButtonSchemes.YesNo);
		NoBtn.SetActive (scheme == ButtonSchemes.YesNo);
		OkBtn.SetActive (scheme == ButtonSchemes.OK);
		CloseBtn.SetActive (scheme == ButtonSchemes.Close);

		// None keeps the window where it is.
		switch (location) {
		case PopupLocations.Center:
			Window.transform.localPosition = CenterPos;
			break;
		case PopupLocations.Top:
			Window.transform.localPosition = TopPos;
			break;
		case PopupLocations.Bottom:
			Window.transform.localPosition = BottomPos;
			break;
		}

		CoinsGrp.SetActive (isShowCoins);
		if (isShowCoins) {
			CoinsTM.text = GUtility.Me.PProgress.Coins.ToString ();
		}

		PopupType = type;
		Window.SetActive (true);

		// A popup over a popup keeps the layer the first one covered.
		if (!IsShown) {
			GUtility.Me.LastLayer = GameEngine.CurrentLayer;
		}
		IsShown = true;
		GameEngine.CurrentLayer = Menus.Popup;

		// A newer popup cancels the older one's auto-hide.
		if (autoHide != null) {
			StopCoroutine (autoHide);
			autoHide = null;
		}
		if (autoHideAfter > 0) {
			autoHide = StartCoroutine (AutoHide (autoHideAfter));
		}
	}

	IEnumerator AutoHide (float time) {
		// Unscaled, so it also hides while the game is paused.
		yield return StartCoroutine (GameEngine.Wait (time));
		autoHide = null;
		HidePopup ();
	}

	/// <summary>
	/// Gives back the layer the popup covered. PopupType is left as it is, since the click
	/// handlers read it after the popup is hidden.
	/// </summary>
	public void HidePopup () {
		if (!IsShown) return;

		IsShown = false;
		Window.SetActive (false);
		GameEngine.CurrentLayer = GUtility.Me.LastLayer;
	}

	/// <summary>
	/// The popup buttons' ClickEvent, with Data "yes", "no", "ok" or "close".
	/// </summary>
	public void PopupButtonClick (ButtonEventArgs args) {
		HidePopup ();
		if (PopupClicked != null) {
			PopupClicked (args.Data);
		}
	}

}
