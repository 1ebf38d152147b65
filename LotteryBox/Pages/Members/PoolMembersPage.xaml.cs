/*
 * Shows the members of one pool with search and tap-to-select into a second list. Passing a
 * combinations string switches on combinations mode: a count label becomes visible, select all is
 * refused, and save closes the modal page only if the selection stays within combinationCount.
 * Outside that mode the save button does nothing. Member lists are reloaded from the pool database
 * on each appearance.
 */
using LotteryBox.Database;
using LotteryBox.Helpers;
using LotteryBox.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LotteryBox.Pages.Members
{
    public partial class PoolMembersPage : ContentPage
    {
        MemberDatabase memberDb;
        PoolDatabase poolDb;

        ObservableCollection<IContactItemDetail> MemberCollection;
        ObservableCollection<IContactItemDetail> SelectedCollection;

        IPoolItemDetail Pool { get; set; }

        /// <summary>
        /// Set only in combinations mode; otherwise both keep their defaults.
        /// </summary>
        int combinationCount;
        string combinations;

        bool isForCombinations;

        public PoolMembersPage(IPoolItemDetail pool, string combinations, int? combinationCount)
        {
            InitializeComponent();

            Title = $"{pool.PoolName}'s members";
            Pool = pool;

            memberDb = MemberDatabase.Instance;
            poolDb = PoolDatabase.Instance;

            MemberCollection = new ObservableCollection<IContactItemDetail>();
            memberList.ItemsSource = MemberCollection;

            SelectedCollection = new ObservableCollection<IContactItemDetail>();
            memberSelected.ItemsSource = SelectedCollection;
            selectedMemberLabel.BindingContext = SelectedCollection;
            noialbleCountLabel.BindingContext = this;

            // The mode depends on combinations being non-null. combinationCount must then have a
            // value, or the cast below throws.
            if (combinations != null)
            {
                isForCombinations = true;

                this.combinations = combinations;
                this.combinationCount = (int)combinationCount;
                noialbleCountLabel.IsVisible = true;
            }
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            await LoadMembersAsync();
        }

        #region Load members
        /// <summary>
        /// Unlike the add-member page, this list is the pool's own members with nothing excluded.
        /// </summary>
        async Task LoadMembersAsync()
        {
            MemberCollection.Clear();

            foreach (var item in (await poolDb.GetMembersForPool(Pool.idPool)))
                MemberCollection.Add(item);
        }

        async Task SearchMembersAsync(string query)
        {
            // The query goes to the pool database, so results stay limited to this pool.
            var members = await poolDb.GetMembersForPool(Pool.idPool, query);
            MemberCollection.Clear();

            foreach (var item in members)
                MemberCollection.Add(item);

            memberSelected.EndRefresh();
        }

        void searchBar_TextChanged(object sender, TextChangedEventArgs e) =>
            _ = SearchMembersAsync(((SearchBar)sender).Text);
        #endregion

        #region buttons and events
        /// <summary>
        /// With combinationCount 3, selecting 4 members shows the alert and keeps the page open,
        /// while 3 or fewer closes it.
        /// </summary>
        void saveButton_Clicked(object sender, System.EventArgs e)
        {
            if (isForCombinations)
            {
                if (SelectedCollection.Count > combinationCount)
                    _ = DisplayAlert("Combinations members", $"please don't select more than {combinationCount}", "OK");
                else
                    _ = Navigation.PopModalAsync();
            }
        }

        void Member_Swiped(object sender, TappedEventArgs e)
        {
            if (!SelectedCollection.Contains((IContactItemDetail)e.Parameter))
                SelectedCollection.Add((IContactItemDetail)e.Parameter);
        }

        void Selected_Swiped(object sender, TappedEventArgs e)
        {
            if (SelectedCollection.Contains((IContactItemDetail)e.Parameter))
                SelectedCollection.Remove((IContactItemDetail)e.Parameter);
        }

        void ToolbarItem_Clicked(object sender, System.EventArgs e) =>
            Navigation.PopModalAsync();

        void SelectAll_Clicked(object sender, EventArgs e)
        {
            // In combinations mode members must be chosen one at a time, so select all only shows
            // an alert.
            if(!isForCombinations)
            {
                foreach (var item in MemberCollection)
                {
                    if (!SelectedCollection.Contains(item))
                        SelectedCollection.Add(item);
                }
            }
            else
                _ = DisplayAlert("Select members", "You can't choose members for combinations on this section", "OK");
        }

        /// <summary>
        /// Allowed in both modes, since emptying the selection can never exceed the limit.
        /// </summary>
        void DeselectAll_Clicked(object sender, EventArgs e) =>
            SelectedCollection.Clear();
        #endregion
    }
}
