/*
 * Wraps Android alert dialogs as awaitable tasks, plus an event-args type carrying a URL.
 * ShowError, ShowInfo and ShowYesNoAlert each build a non-cancelable dialog, show it, and return a
 * task that completes only when a button is pressed.
 */
namespace TorroMex.Rentera.Rc.Droid.Helpers
{
    using System;
    using System.Threading.Tasks;
    using Android.Content;

    public class NavigateEventArgs : EventArgs
    {
        /// <summary>
        /// Url is assigned only here; the private setter keeps outside code from changing it.
        /// </summary>
        public NavigateEventArgs(string url) {
            Url = url;
        }
        public string Url { get; private set; }
    }

    public static class AppHelper
    {
        public static Task<int> ShowAlert(string title, string message, params string[] buttons)
        {
            var nativeResult = new TaskCompletionSource<int>();
            return nativeResult.Task;
        }

        public static Task<int> ShowError(Context context, string message)
        {
            TaskCompletionSource<int> tcs = new TaskCompletionSource<int>();
            var alert = new Android.App.AlertDialog.Builder(context);
            // With cancel disabled, back presses and outside taps cannot close the dialog, so the
            // button handler that sets the result is the only way the task finishes.
            alert.SetTitle("Error").SetMessage(message).SetCancelable(false).SetPositiveButton("Close", (s, args) => 
            { 
                tcs.SetResult(1);
            });
            // Show returns at once; an awaiting caller resumes only after the button runs.
            alert.Create().Show();
            return tcs.Task;
            
        }

        public static Task<int> ShowInfo(Context context, string title, string message = "")
        {
            TaskCompletionSource<int> tcs = new TaskCompletionSource<int>();
            var alert = new Android.App.AlertDialog.Builder(context);
            alert.SetTitle(title).SetMessage(message).SetCancelable(false).SetPositiveButton("Close", (s, args) =>
            {
                tcs.SetResult(1);
            });
            alert.Create().Show();
            return tcs.Task;

        }

        public static Task<int> ShowYesNoAlert(Context context, string title, string message = "") {
            TaskCompletionSource<int> tcs = new TaskCompletionSource<int>();
            var alert = new Android.App.AlertDialog.Builder(context);
            // Yes completes the task with 1 and No with 0, so callers can test for 1.
            alert.SetTitle(title).SetMessage(message).SetCancelable(false).SetPositiveButton("Yes", (s, args) => { tcs.SetResult(1); })
                .SetNegativeButton("No", (s, args) => { tcs.SetResult(0); });
            alert.Create().Show();
            return tcs.Task;
        }
    }
}
