using System.Linq;
using LotteryBox.Helpers;
using LotteryBox.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels.Primary_Game
{
    /// <summary>
    /// The primary game page: the games of the member's pools, the primary one marked; the pools page follows the game chosen
    /// </summary>
    public class SelectPrimaryGamePageViewModel : SelectPrimaryGameViewModel
    {
        /// <summary>Sent with the game's name once a primary game is chosen</summary>
        public const string PrimaryGameChangedMessage = "PrimaryGameChanged";

        /// <summary>The preference that keeps the primary game's name</summary>
        public const string PrimaryGameKey = "PrimaryGame";

        bool _IsInitialized;

        public SelectPrimaryGamePageViewModel() : base(null)
        {
        }

        public ObservableRangeCollection<PoolItemDetail> MemberPools { get; } = new ObservableRangeCollection<PoolItemDetail>();

        public bool IsInitialized { get => _IsInitialized; set => SetProperty(ref _IsInitialized, value); }

        public static string PrimaryGame => Preferences.Get(PrimaryGameKey, (string)null);

        /// <summary>
        /// Runs as async void, so callers go on before the pools are loaded.
        /// </summary>
        public async void GetMemberPools()
        {
            MemberPools.ReplaceRange(await App.Database.GetPoolItemDetails());
            // One item per distinct game name, in first-seen order, with Id its position; none is
            // marked while no primary game is stored.
            GameBag.ReplaceRange(MemberPools.Select(p => p.GameName).Distinct().Select((name, i) => new PrimaryGameItem { Id = i, Name = name, IsPrimaryGame = name == PrimaryGame }));
            NoRecordsFound = GameBag.Count == 0;
        }

        public void OnAppearing()
        {
            IsInitialized = true;
            GetMemberPools();
        }

        /// <summary>Makes the game the primary game: kept in the preferences, and the pools page shows its pools</summary>
        public async void SelectGame(PrimaryGameItem game)
        {
            // Only the chosen item stays marked.
            foreach (var item in GameBag)
                item.IsPrimaryGame = item == game;
            // Stored before the message goes out, so receivers reading PrimaryGame already get the
            // new name.
            Preferences.Set(PrimaryGameKey, game.Name);
            MessagingCenter.Send(this, PrimaryGameChangedMessage, game.Name);
            await App.Navigation.PopAsync();
        }
    }
}
