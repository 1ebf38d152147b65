using LotteryBox.Data.Enums;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Utilities
{
    /// <summary>A game listed at the foot of the settings: the checked one is the game the settings open</summary>
    public class SettingsFooterModel : TrackableObject
    {
        bool _IsChecked;
        /// <summary>
        /// The color stays transparent until one is assigned.
        /// </summary>
        Color _Color = Color.Transparent;

        public string Name { get; set; }

        /// <summary>The settings option that opens for this game</summary>
        public string Option { get; set; }

        public GameType GameType { get; set; }

        /// <summary>
        /// Every set raises a change notification, even when the value is unchanged.
        /// </summary>
        public bool IsChecked { get => _IsChecked; set { _IsChecked = value; OnPropertyChanged(); } }

        public Color Color { get => _Color; set { _Color = value; OnPropertyChanged(); } }
    }
}
