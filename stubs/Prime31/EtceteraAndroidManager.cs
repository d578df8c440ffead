// Stand-in for Prime31's Etcetera plug-in for Android: the events of the user's answers to its dialogs.
using System;
using UnityEngine;

namespace Prime31
{
    // The host plays the user's answer by calling the method of that answer: it closes the open
    // dialog and raises the event.
    public static class EtceteraAndroidManager
    {
        public static event Action<string> alertButtonClickedEvent;

        public static event Action askForReviewWillOpenMarketEvent;

        public static event Action askForReviewRemindMeLaterEvent;

        public static event Action askForReviewDontAskAgainEvent;

        static EtceteraAndroidManager()
        {
            Host.Resetting += delegate
            {
                alertButtonClickedEvent = null;
                askForReviewWillOpenMarketEvent = null;
                askForReviewRemindMeLaterEvent = null;
                askForReviewDontAskAgainEvent = null;
            };
        }

        public static void alertButtonClicked(string button)
        {
            EtceteraAndroid.OpenDialog = null;
            if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
        }

        public static void askForReviewWillOpenMarket()
        {
            EtceteraAndroid.OpenDialog = null;
            Host.Log?.WriteLine("[Device] opens the " + (EtceteraAndroid.IsReviewOnAmazon ? "Amazon Appstore" : "Google Play") + " page to rate the game");
            if (askForReviewWillOpenMarketEvent != null) askForReviewWillOpenMarketEvent();
        }

        public static void askForReviewRemindMeLater()
        {
            EtceteraAndroid.OpenDialog = null;
            if (askForReviewRemindMeLaterEvent != null) askForReviewRemindMeLaterEvent();
        }

        public static void askForReviewDontAskAgain()
        {
            EtceteraAndroid.OpenDialog = null;
            if (askForReviewDontAskAgainEvent != null) askForReviewDontAskAgainEvent();
        }
    }
}
