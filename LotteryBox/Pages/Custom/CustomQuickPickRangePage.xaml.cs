/*
 * Code-behind for a page that lists numbers in cvpTheList and lets the user remove them one at a
 * time. Each removal edits the list behind ItemsSource in place, puts back a single 0 when the
 * list empties, reassigns the source so the view reloads, and raises a RanData change on the view
 * model so bindings re-read it.
 */
using LotteryBox.Models;
using LotteryBox.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LotteryBox.Pages {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CustomQuickPickRangePage : ContentPage
	{
		public CustomQuickPickRangePage ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// The cast assumes BindingContext is a CustomQuickPickRangePageViewModel; any other object
		/// throws InvalidCastException.
		/// </summary>
		CustomQuickPickRangePageViewModel QuickPicksViewModel => (CustomQuickPickRangePageViewModel)BindingContext;

		public void DeleteBag(PoolItemDetail item)
		{
			QuickPicksViewModel.DeleteCustomRange(item);
		}

		protected async void OnButtonClicked(object sender, EventArgs e)
		{
			// The unboxing cast sits outside the try, so a CommandParameter that is not a boxed
			// int throws from this handler.
			int savedCurrentNumber = (int)((Button)sender).CommandParameter;

			try
			{
				var thelist = (System.Collections.IList)cvpTheList.ItemsSource;
				int indexOf = thelist.Cast<object>().ToList().FindIndex(a => a as int? == savedCurrentNumber);

				// IList.Remove drops the first element equal to the boxed number; a number not in
				// the list leaves it unchanged.
				thelist.Remove(savedCurrentNumber);

				// An emptied list gets a single 0 so the view always has one entry to show.
				if (thelist.Count == 0)
				{
					thelist.Add(0);
				}

				// Clearing ItemsSource before reassigning the same list makes the view rebind to
				// it.
				cvpTheList.ItemsSource = null;
				cvpTheList.ItemsSource = thelist;
				btnAdd.IsEnabled = true;

				QuickPicksViewModel.OnPropertyChanged(nameof(QuickPicksViewModel.RanData));
			}
			catch { }
		}


		protected override void OnAppearing()
		{
			base.OnAppearing();

			btnAdd.IsEnabled = true;
			QuickPicksViewModel.OnPropertyChanged(nameof(QuickPicksViewModel.RanData));
		}
	}
}
