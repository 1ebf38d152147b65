/*
 * Sends a mail to a pool's members. The picked pool's members are read from the pool database, and
 * those with a blank email are dropped. The remaining addresses go to the platform mail service
 * with the typed subject and message.
 */
using System.Linq;
using LotteryBox.Database;
using LotteryBox.IContracts;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Pages.Members
{
    public partial class EmailMembersPage
    {
        /// <summary>Composes a mail to the members of the picked pool that have an email, through the iOS mail service</summary>
        async void sendButton_Clicked(object sender, System.EventArgs e)
        {
            if (!(poolPickerView.SelectedItem is IPoolItemDetail pool))
            {
                await DisplayAlert("Email Members", "Please pick a pool", "OK");
                return;
            }

            var recipients = (await PoolDatabase.Instance.GetMembersForPool(pool.idPool))
                .Where(m => !string.IsNullOrWhiteSpace(m.Email)).Select(m => m.Email).ToArray();
            if (recipients.Length == 0)
            {
                await DisplayAlert("Email Members", $"No member of {pool.PoolName} has an email", "OK");
                return;
            }

            // The service reports through the callback whether the mail went out; the alert is
            // posted to the main thread whatever thread calls back.
            DependencyService.Get<ISendMailService>().ComposeMail(recipients, subjectEntry.Text, messageEditor.Text,
                sent => Device.BeginInvokeOnMainThread(async () => await DisplayAlert("Email Members", sent ? "Mail sent" : "Mail not sent", "OK")));
        }
    }
}
