/*
 * Holds the game's popup texts together with the settings each one is shown with.
 * PopupDefaultValues groups settings of the same kinds the calls pass: button scheme, popup type,
 * location, auto-hide time, a character size, a coin flag and two colors. Each PopupMessages
 * method fixes a title and body, formats any arguments into the body, and hands them with a
 * ButtonSchemes value and a trailing double, plus in most methods a PopupTypes and a
 * PopupLocations, to PopupManager.Me.ShowPopup in one call. No method keeps state between calls.
 * Line breaks are written into the literals as \n, so the text sets its own wrapping.
 */
using UnityEngine;

/// <summary>
/// Serializable lets Unity store these public fields and show them in the Inspector when the class
/// is a field of a serialized object.
/// </summary>
[System.Serializable]
public class PopupDefaultValues
{
    public ButtonSchemes ButtonScheme;
    public PopupTypes PopupType;
    public PopupLocations Location;
    public float AutoHideAfter;
    public double TMCharSize;
    public bool IsShowCoins;
    public Color PopupBGColor;
    public Color DescriptionTextColor;
}

/// <summary>
/// Every method below returns void and only raises a popup, so a YesNo answer never comes back
/// through the calling method.
/// </summary>
[SignletonSetting(true)]
public class PopupMessages : SingletonAuto<PopupMessages>
{
    /// <summary>
    /// This runs before any Start in the scene. Another component's Awake may run first, however,
    /// so calls through PopupMessages.Me from there can arrive before this assignment.
    /// </summary>
    void Awake()
    {
        PopupMessages.Me = this;
    }

    public void TutorialStartMessage()
    {
        // Uses the one-text overload with no title, and passes a float ahead of the double. That
        // float is 3f here, while the swap prompts pass 5.0f in the same place.
        PopupManager.Me.ShowPopup("Let's learn how to\nplay the game", ButtonSchemes.None, PopupLocations.Top, 3f, .014);
    }

    public void TutorailCompleteMessage()
    {
        // The only call here that passes PopupTypes.TutorialComplete.
        PopupManager.Me.ShowPopup("Great!", "Keep connecting numbers\nand try to beat\nyour highscore!", ButtonSchemes.OK, PopupTypes.TutorialComplete, PopupLocations.Center, .008);
    }

    public void PowerUseBeforeGameOver(string cost, int count)
    {
        // The placeholders run against the parameter order: {0} takes count and {1} takes cost.
        string rstring = "You can change {0} cells on the board\nusing # {1} to extend your\ngameplay, Do you want to use the\nremove tile power up?";
        // Example: cost "50" and count 3 give "You can change 3 cells on the board\nusing # 50 to
        // extend...".
        string message = string.Format(rstring, count, cost);
        // Shares PopupTypes.RemoveTilePower with RemoveCellPowerMessage. This call, that one and
        // SwapCellPowerMessage are the only calls that pass a final true.
        PopupManager.Me.ShowPopup("No Match Left!!!", message, ButtonSchemes.YesNo, PopupTypes.RemoveTilePower, PopupLocations.Top, .007, true);
    }

    public void NotEnoughTileToRemove(string rtiles)
    {
        // The count is read from GUtility.Me.EMode.RemoveTileCount at call time. With 4 and rtiles
        // "2", the text begins "You need atleast 4 cells with\n2.". A null rtiles is formatted as
        // an empty string.
        string message = string.Format("You need atleast {0} cells with\n{1}. The cells with\nother numbers are not eligible\nfor this power up.", 
                                GUtility.Me.EMode.RemoveTileCount, rtiles);
        PopupManager.Me.ShowPopup("Oops!", message, ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void RemoveCellPowerMessage(string title, string cost, int count)
    {
        // Here {0} is cost and {1} is count, matching the parameter order: cost "30" and count 2
        // give "charged\n# 30 for remove\n2 cells". The title comes from the caller.
        string message = string.Format("You will be charged\n# {0} for remove\n{1} cells, Are you sure?", cost, count);
        PopupManager.Me.ShowPopup(title, message, ButtonSchemes.YesNo, PopupTypes.RemoveTilePower, PopupLocations.Center, .009, true);
    }

    public void SwapCellPowerMessage(string cost)
    {
        // Only the cost is inserted: cost "20" gives "You will be charged\n# 20 Are you sure...".
        string message = string.Format("You will be charged\n# {0} Are you sure you\nwant to Swap cell locations?", cost);
        PopupManager.Me.ShowPopup("Swap Cell", message, ButtonSchemes.YesNo, PopupTypes.SwitchTilePower, PopupLocations.Center, .008, true);
    }

    public void SwapPowerSelectFirstCellMessage()
    {
        // Same scheme, type, location, 5.0f and .01 as the second-cell prompt below; only the body
        // text differs.
        PopupManager.Me.ShowPopup("Swap Cell", "Select first cell to move.", ButtonSchemes.None, PopupTypes.Normal, PopupLocations.Top, 5.0f, .01);
    }

    public void SwapPowerSelectSecondCellMessage()
    {
        PopupManager.Me.ShowPopup("Swap Cell", "Select destination cell\nto swap cells location.", ButtonSchemes.None, PopupTypes.Normal, PopupLocations.Top, 5.0f, .01);
    }

    public void EnoughCoinToUsePowerMessage(string power)
    {
        // Built by concatenation, so power "Swap" ends the text with "use\nSwap power?". This
        // overload passes no PopupTypes or PopupLocations.
        PopupManager.Me.ShowPopup("Move Ahead?", "You now have enough\ncoins. Do wish to use\n" + power + " power?", ButtonSchemes.YesNo, .01);
    }

    public void StillNotEnoughCoinForPowerMessage()
    {
        // Same short overload as the method above: title, text, scheme and the double only.
        PopupManager.Me.ShowPopup("Oops!", "You still don't have enough\ncoins to use this power.\nPlease buy more coins.", ButtonSchemes.Close, .009);
    }

    public void GetMyInfoFailMessage()
    {
        // Five-line bodies such as this one and FBFriendRetriveFailMessage pass .0065, lower than
        // the .008 most shorter texts use.
        PopupManager.Me.ShowPopup("Opps!", "We are not able to take basic\nFacebook info from your accout. Which\nare requred for multiplayer. You need to\nperform the action once again to acess\nfacebook based feauters.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .0065);
    }

    public void FBScorePostSuccessMessage()
    {
        PopupManager.Me.ShowPopup("Successfull..!!", "Score posted on facebook successfully", ButtonSchemes.OK, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void FBScorePostFailMessage()
    {
        PopupManager.Me.ShowPopup("Opps!", "Unable to post score facebook,\nPlease try after some time...", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void FBFriendRetriveFailMessage()
    {
        PopupManager.Me.ShowPopup("Opps!", "We are not able to get your facebook\nfriends. Please try after some time If\nyou are getting this message every\ntime please check your faceboook\nsetting for this app.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .0065);
    }

    public void FacebookLoginFailMessage()
    {
        PopupManager.Me.ShowPopup("Oops!", "We are not able to join facebook,\nplease try after some time", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .0075);
    }

    public void InvalidRequest()
    {
        PopupManager.Me.ShowPopup("Oops!", "Invalid facebook requeset, \nplease try after some time...", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void NoFriendsFound()
    {
        PopupManager.Me.ShowPopup("Oops!", "We not find any of your\nfriends playing the game.\nplease Invite friends first...", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void NotInFriendList()
    {
        PopupManager.Me.ShowPopup("Oops!", "We not find this friend is\nplaying the game. please\nInvite him / her first...", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void TwitterFailMessage()
    {
        PopupManager.Me.ShowPopup("Oops!", "Failed to post on twitter,\nplease try after sometime...", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void SharingFailMessage()
    {
        PopupManager.Me.ShowPopup("Oops!", "Social post cancelled / failed.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void ShareSuccessMessage(string shareMessage)
    {
        // The caller's string is the whole text, with no separate title.
        PopupManager.Me.ShowPopup(shareMessage, ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .006);
    }

    public void NoFreeContentMessage()
    {
        PopupManager.Me.ShowPopup("Oops!", "Free content not available yet,\nPlease try later...", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void NativeFuncionNonAvailableMessage()
    {
        PopupManager.Me.ShowPopup("Oops!", "Native functionality not\navailalable in unity editor mode", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void LeaderboardCommingSoonMessage()
    {
        PopupManager.Me.ShowPopup("Coming soon", "Leaderboard feature is coming\nsoon. Please stay tuned.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void InternetConnectionMessgae()
    {
        PopupManager.Me.ShowPopup("Oops!", "Please check your\ninternet connection.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .01);
    }

    public void NotEnoughCoinMesssage()
    {
        PopupManager.Me.ShowPopup("Oops!", "You seem to have run out of\nCoins. Would you like to buy\nsome from the store?", ButtonSchemes.YesNo, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void ReviewWithOutCoinMessgae()
    {
        PopupManager.Me.ShowPopup("Thanks", "We are thankfull for\nyour feedback.", ButtonSchemes.OK, PopupTypes.Normal, PopupLocations.Center, .01);
    }

    public void ReviewWithCoinMessage(string coin)
    {
        // Concatenated: coin "25" gives "You get # 25\nfor review us".
        PopupManager.Me.ShowPopup("Grate!", "You get # " + coin + "\nfor review us", ButtonSchemes.OK, PopupTypes.Normal, PopupLocations.Center, .01);
    }

    public void RestoreProcessMessage()
    {
        // A progress notice with ButtonSchemes.None, like InAppProcessMessage. The restore and
        // purchase result messages below use Close or OK instead.
        PopupManager.Me.ShowPopup("Wait...", "Old purchased item is restore is\nunder process, please wait...", ButtonSchemes.None, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void InAppProcessMessage(string item, string cost)
    {
        // The item is wrapped in quotes: item "Gold Pack" and cost "0.99" give purchase "Gold
        // Pack" for 0.99.
        string message = string.Format("We are processing request to\npurchase \"{0}\" for {1}", item, cost);
        PopupManager.Me.ShowPopup("Wait...", message, ButtonSchemes.None, PopupTypes.Normal, PopupLocations.Center, .0075);
    }

    public void InAppNotIntegratedMessage()
    {
        PopupManager.Me.ShowPopup("Opps!", "InApp purchases are\nnot integrated yet", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void RestoreSuccessfulMessage()
    {
        PopupManager.Me.ShowPopup("Restore Successful", "Previous purchase has been\nrestored successfully.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void RestoreFailMessage()
    {
        PopupManager.Me.ShowPopup("Sorry", "Restore porcess failed,\nPlease try after some time.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void NothingToRestoreMessage()
    {
        PopupManager.Me.ShowPopup("Sorry", "There are nothing to Restore.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void PurchaseFailMessage()
    {
        PopupManager.Me.ShowPopup("Sorry", "Purchase porcess failed\nPlease try after some time.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void PurchaseSuccessfulMessage(string message)
    {
        PopupManager.Me.ShowPopup("Purchase Successful", message, ButtonSchemes.OK, PopupTypes.Normal, PopupLocations.Center, .01);
    }

    public void ItemAlreadyPurchaseMessage()
    {
        PopupManager.Me.ShowPopup("Purchase Successful", "Item alrady purchased before\nthis. Item restored successfully.", ButtonSchemes.OK, PopupTypes.Normal, PopupLocations.Center, .008);
    }

    public void PurchaseCanceldMessage()
    {
        PopupManager.Me.ShowPopup("Purchase Canceled", "You have cancelled\nthe purchase.", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .01);
    }

    public void MarketNotSupportMessage(string supportMarketList)
    {
        // The list is placed inside the parentheses as given: "A, B" ends the text with
        // "marketplaces (A, B)".
        string msg = string.Format("Item or request is not supported for current\nmarketplace. Please use any of these\nmarketplaces ({0})", supportMarketList);
        PopupManager.Me.ShowPopup("Opps!", msg, ButtonSchemes.OK, PopupTypes.Normal, PopupLocations.Center, .08);
    }

    public void NativeKeyboardMessage()
    {
        // Single-text overload placed at the top of the screen, with no title.
        PopupManager.Me.ShowPopup("Native Keyboard is not\nsupport for current platform", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Top, .0085);
    }

    public void PushOnMessage()
    {
        PopupManager.Me.ShowPopup("Please turn on notification\nto send and accept challanges\nfrom friends", ButtonSchemes.Close, PopupTypes.Normal, PopupLocations.Center, .0085);
    }
}
