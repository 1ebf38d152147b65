using System;
using System.Collections.Generic;
using Foundation;
using LotteryBox.IContracts;
using MessageUI;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(LotteryBox.iOS.Services.SendMailService))]
namespace LotteryBox.iOS.Services
{
    /// <summary>
    /// Send mail service iOS
    /// </summary>
    public class SendMailService : ISendMailService
    {
        /// <summary>
        /// Composes the mail.
        /// </summary>
        /// <param name="recipients">Recipients.</param>
        /// <param name="subject">Subject.</param>
        /// <param name="messagebody">Messagebody.</param>
        /// <param name="completed">Completed.</param>
        public void ComposeMail(string[] recipients, string subject, string messagebody = null, Action<bool> completed = null)
        {
            // Devices with no mail account cannot show the composer; the callback gets false and
            // nothing is shown.
            if (!MFMailComposeViewController.CanSendMail)
            {
                completed?.Invoke(false);
                return;
            }

            var mailController = new MFMailComposeViewController();
            mailController.SetToRecipients(recipients);
            mailController.SetSubject(subject);
            // The body is wrapped in a single HTML paragraph; a null body gives an empty
            // paragraph, and markup in the body is kept as HTML.
            mailController.SetMessageBody(string.Format("<HTML><BODY><P>{0}</P></BODY></HTML>", messagebody), true);

            mailController.Finished += (object sender, MFComposeResultEventArgs e) =>
            {
                // Only Sent counts as success; a saved draft, cancel or failure all report false.
                // The composer is dismissed here in every case.
                completed?.Invoke(e.Result == MFMailComposeResult.Sent);
                e.Controller.DismissViewController(true, null);
            };

            // Display the view controller
            var window = UIApplication.SharedApplication.KeyWindow;
            var viewController = window.RootViewController;
            // Shown modally from the key window's root controller.
            viewController.PresentModalViewController(mailController, true);
        }

        /// <summary>
        /// Prepares the email.
        /// </summary>
        /// <param name="subject">Subject.</param>
        /// <param name="body">Body.</param>
        /// <param name="html">If set to <c>true</c> html.</param>
        /// <param name="to">To.</param>
        /// <param name="attachments">Attachments.</param>
        public void PrepareEmail(string subject, string body, bool html, string[] to, IEnumerable<string> attachments = null)
        {
            //Not implemented as we are not doing native background sending.
        }

        /// <summary>
        /// Shows the draft.
        /// </summary>
        /// <param name="subject">Subject.</param>
        /// <param name="body">Body.</param>
        /// <param name="html">If set to <c>true</c> html.</param>
        /// <param name="to">To.</param>
        /// <param name="cc">Cc.</param>
        /// <param name="bcc">Bcc.</param>
        /// <param name="attachments">Attachments.</param>
        public void ShowDraft(string subject, string body, bool html, string[] to, string[] cc, string[] bcc,
            IEnumerable<string> attachments = null)
        {
            //Not implemented as we are not doing native background sending. 
        }
    }
}
