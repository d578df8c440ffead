// Stand-in for Prime31's Etcetera plug-in for Android: native alerts, sharing, the review prompt and the progress dialog.
using UnityEngine;

namespace Prime31
{
    // Nothing is native here: each call prints what the device would show and keeps what is on
    // screen, so the host can read it and answer through EtceteraAndroidManager.
    public static class EtceteraAndroid
    {
        // An alert or the review prompt, as it is on screen.
        public class Dialog
        {
            public bool IsReview;
            public string Title;
            public string Message;
            public string[] Buttons;
        }

        public static Dialog OpenDialog { get; internal set; }

        public static string LastShared { get; private set; }

        // The review prompt's buttons: remind me later, don't ask again, rate.
        static string[] reviewButtons = DefaultReviewButtons();

        internal static bool IsReviewOnAmazon;

        static EtceteraAndroid()
        {
            Host.Resetting += delegate
            {
                OpenDialog = null;
                LastShared = null;
                reviewButtons = DefaultReviewButtons();
                IsReviewOnAmazon = false;
            };
        }

        static string[] DefaultReviewButtons()
        {
            return new string[] { "Remind me later", "No, thanks", "Rate it now" };
        }

        public static void resetAskForReview()
        {
            Host.Log?.WriteLine("[Device] review prompt history cleared");
        }

        public static void shareWithNativeShareIntent(string text, string subject, string chooserTitle)
        {
            LastShared = text;
            Host.Log?.WriteLine("[Device] share sheet \"" + chooserTitle + "\": " + subject + " " + text);
        }

        public static void showAlert(string title, string message, string positiveButton)
        {
            Show(false, title, message, new string[] { positiveButton });
        }

        public static void showAlert(string title, string message, string positiveButton, string negativeButton)
        {
            Show(false, title, message, new string[] { positiveButton, negativeButton });
        }

        public static void setAlertDialogTheme(int theme)
        {
            Host.Log?.WriteLine("[Device] alert dialog theme " + theme);
        }

        public static void askForReviewSetButtonTitles(string remindMeLaterButton, string dontAskButton, string rateItButton)
        {
            reviewButtons = new string[] { remindMeLaterButton, dontAskButton, rateItButton };
        }

        public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
        {
            IsReviewOnAmazon = isAmazonAppStore;
            Show(true, title, message, (string[])reviewButtons.Clone());
        }

        public static void showProgressDialog(string title, string message)
        {
            Host.Log?.WriteLine("[Device] progress dialog: " + title + " " + message);
        }

        public static void hideProgressDialog()
        {
            Host.Log?.WriteLine("[Device] progress dialog hidden");
        }

        static void Show(bool isReview, string title, string message, string[] buttons)
        {
            OpenDialog = new Dialog { IsReview = isReview, Title = title, Message = message, Buttons = buttons };
            Host.Log?.WriteLine((isReview ? "[Device] review prompt: " : "[Device] alert: ") + title + "\n" + message + "\n[" + string.Join("] [", buttons) + "]");
        }
    }
}
