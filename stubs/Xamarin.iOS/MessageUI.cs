// Stand-in for Xamarin.iOS's MessageUI: the mail composer composes the message and, presented, reports it
// in an alert over the visible page instead of sending it; the alert's answer is the compose result.
using System;
using UIKit;

namespace MessageUI
{
    public enum MFMailComposeResult { Cancelled, Saved, Sent, Failed }

    public class MFComposeResultEventArgs : EventArgs
    {
        public MFComposeResultEventArgs(MFMailComposeViewController controller, MFMailComposeResult result) { Controller = controller; Result = result; }
        public MFMailComposeViewController Controller { get; }
        public MFMailComposeResult Result { get; }
    }

    public class MFMailComposeViewController : UIViewController
    {
        string[] recipients = new string[0];
        string subject, body;

        /// <summary>The device has a mail account; a test may take it away.</summary>
        public static bool CanSendMail { get; set; } = true;

        public event EventHandler<MFComposeResultEventArgs> Finished;

        public void SetToRecipients(string[] recipients) => this.recipients = recipients ?? new string[0];
        public void SetSubject(string subject) => this.subject = subject;
        /// <summary>
        /// isHtml is ignored here; iOS renders the body as HTML when it is true.
        /// </summary>
        public void SetMessageBody(string body, bool isHtml) => this.body = body;

        protected internal override async void OnPresented()
        {
            var page = Xamarin.Forms.Application.Current?.MainPage;
            if (page == null) return;
            var send = await page.DisplayAlert("Mail to " + string.Join(", ", recipients) + ": " + subject, body, "Send", "Cancel");
            Finished?.Invoke(this, new MFComposeResultEventArgs(this, send ? MFMailComposeResult.Sent : MFMailComposeResult.Cancelled));
        }
    }
}
