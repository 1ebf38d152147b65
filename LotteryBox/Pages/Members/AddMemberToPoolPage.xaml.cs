/*
 * Lets the user pick members who are not yet in a given pool and add them to it. The candidate
 * list is every member minus the pool's current members, and a search narrows it by query with the
 * same exclusion. Tapping a candidate copies it into the selection list, and tapping a selected
 * member removes it. The add button hands the whole selection to the pool database and goes back.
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
    public partial class AddMemberToPoolPage : ContentPage
    {
        MemberDatabase memberDb;
        PoolDatabase poolDb;

        /// <summary>
        /// MemberCollection holds the candidates shown; SelectedCollection holds the chosen members
        /// and is also the label's binding context.
        /// </summary>
        ObservableCollection<IContactItemDetail> MemberCollection;
        ObservableCollection<IContactItemDetail> SelectedCollection;

        IPoolItemDetail Pool;

        public AddMemberToPoolPage(IPoolItemDetail pool)
        {
            InitializeComponent();

            Title = $"Add member to {pool.PoolName}";

            Pool = pool;
            memberDb = MemberDatabase.Instance;
            poolDb = PoolDatabase.Instance;

            MemberCollection = new ObservableCollection<IContactItemDetail>();
            memberList.ItemsSource = MemberCollection;

            SelectedCollection = new ObservableCollection<IContactItemDetail>();
            memberSelected.ItemsSource = SelectedCollection;

            selectedMemberLabel.BindingContext = SelectedCollection;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Reloaded on each appearance so the exclusion reflects the pool's current members.
            await LoadMembersAsync();
        }

        #region Load members
        async Task LoadMembersAsync()
        {
            MemberCollection.Clear();

            // Pool members are fetched once. Each member is then checked against all of them, so
            // the work grows with members times pool size. The Count check only skips the inner
            // loop for an empty pool.
            var itemsInPool = await poolDb.GetMembersForPool(Pool.idPool);

            foreach (var item in await memberDb.GetMembers())
            {
                var unknownMember = true;

                if (itemsInPool.Count() !=  0)
                {
                    foreach (var itm in itemsInPool)
                    {
                        // Matching is by idMember alone; one match is enough to exclude the
                        // member.
                        if (itm.idMember.Equals(item.idMember))
                        {
                            unknownMember = false;
                            break;
                        }
                    }
                }
                  
                if (unknownMember)
                    MemberCollection.Add(item);
            }
        }

        /// <summary>
        /// Both database reads finish before Clear, so the old list stays visible while a search is
        /// pending.
        /// </summary>
        async Task SearchMembersAsync(string query)
        {
            var itemsInPool = await poolDb.GetMembersForPool(Pool.idPool);
            var members = await memberDb.GetMembers(query);
            MemberCollection.Clear();

            foreach (var item in members)
            {
                var unknownMember = true;
                if (itemsInPool.Count() != 0)
                {
                    foreach (var itm in itemsInPool)
                    {
                        if(itm.idMember.Equals(item.idMember))
                        {
                            unknownMember = false;
                            break;
                        }
                    }
                }

                if (unknownMember)
                    MemberCollection.Add(item);

            };

            memberSelected.EndRefresh();
        }

        /// <summary>
        /// The search task is discarded rather than awaited, so the handler returns at once for
        /// every keystroke.
        /// </summary>
        void searchBar_TextChanged(object sender, TextChangedEventArgs e) =>
            _ = SearchMembersAsync(((SearchBar)sender).Text);
        #endregion

        #region buttons and events
        async void addButton_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // The selection is passed as it stands; a failure anywhere in adding shows the
                // alert and keeps the page open.
                await poolDb.AddMemberToPool(SelectedCollection, Pool.idPool);
                await DisplayAlert("Member(s) added", "newly added member(s) can also be added to combinations", "ok");

               await Navigation.PopAsync();
            }
            catch (Exception)
            {
                await DisplayAlert("FAILED", "Could not add member to pool", "OK");
            }
           
        }

        void Member_Swiped(object sender, TappedEventArgs e)
        {
            // The Contains guard keeps each member in the selection at most once.
            if (!SelectedCollection.Contains((IContactItemDetail)e.Parameter))
                SelectedCollection.Add((IContactItemDetail)e.Parameter);
        }

        void Selected_Swiped(object sender, TappedEventArgs e)
        { 
            if (SelectedCollection.Contains((IContactItemDetail)e.Parameter))
                SelectedCollection.Remove((IContactItemDetail)e.Parameter);
        }

        void ToolbarItem_Clicked(object sender, System.EventArgs e) =>
          Navigation.PopAsync();

        /// <summary>
        /// Only the candidates currently shown are added, which means the search-filtered list when
        /// a query is active.
        /// </summary>
        void SelectAll_Clicked(object sender, EventArgs e)
        {
            foreach (var item in MemberCollection)
            {
                if (!SelectedCollection.Contains(item))
                    SelectedCollection.Add(item);
            }
        }

        /// <summary>
        /// Clears the selection only; the candidate list is unchanged.
        /// </summary>
        void DeselectAll_Clicked(object sender, EventArgs e) =>
            SelectedCollection.Clear();
        #endregion
    }
}
