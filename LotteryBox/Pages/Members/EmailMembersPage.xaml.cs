/*
 * Sets up a page whose picker lists the pool database's pools and whose recipients field holds the
 * member id values read from settings at construction.
 */
using LotteryBox.Database;
using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Essentials;
using LotteryBox.Helpers;

namespace LotteryBox.Pages.Members
{
    public partial class EmailMembersPage : ContentPage
    {
        /// <summary>
        /// Read once in the constructor, so later changes to the setting are not reflected here.
        /// </summary>
        string recipients;
        MemberDatabase memberDb;

        public EmailMembersPage()
        {
            InitializeComponent();

            poolPickerView.ItemsSource = PoolDatabase.Instance.Pools;

            memberDb = MemberDatabase.Instance;
            recipients = SettingsHelper.MemberIdValues;

            this.BindingContext = this;
        }
    }
}
