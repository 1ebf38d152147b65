using System.Collections.Generic;
using System.ComponentModel;
using LotteryBox.Architecture;
using LotteryBox.Models;
using LotteryBox.ViewModels;

namespace LotteryBox.Architecture
{
    /// <summary>A view model that a settings category lists</summary>
    public interface IViewModelBase : INotifyPropertyChanged
    {
    }
}

namespace LotteryBox.Models
{
    /// <summary>How a ball of the simulated draw's pool is shown: a main ball (yellow, ...) or a power ball</summary>
    public enum NumberState
    {
        /// <summary>
        /// Implicit values run from 0 (Yellow) to 6 (Powerball) in declared order, so inserting or
        /// reordering members shifts every later value.
        /// </summary>
        Yellow,
        Blue,
        Red,
        Purple,
        LightGreen,
        Empty,
        Powerball
    }

    /// <summary>The ball pool of a game in the simulated draw: its numbers and power balls, and the ones drawn so far</summary>
    public class BallPoolRange
    {
        public string ck_game_name { get; set; }

        public int ck_minimum_numbers_required { get; set; }

        /// <summary>
        /// Starts as an empty list, so it is null only if a caller assigns null.
        /// </summary>
        public List<CombinationItem> NumbersList { get; set; } = new List<CombinationItem>();

        public List<CombinationItem> PowerBallNumbersList { get; set; } = new List<CombinationItem>();

        /// <summary>
        /// Unlike the lists above this has no default: null until the draw assigns it.
        /// </summary>
        public IEnumerable<CombinationItem> PickedNumbers { get; set; }

        public IEnumerable<CombinationItem> PickedPowerBalls { get; set; }
    }
}

namespace LotteryBox.Controls
{
    /// <summary>The grid of balls that the simulated draw's pool shows</summary>
    public class GridView : Xamarin.Forms.View
    {
    }
}

namespace LotteryBox.ViewModels
{
    /// <summary>An option of an audio setting: its title and whether it is the one applied</summary>
    public class AudioOptionViewModel : ViewModelBase, IViewModelBase
    {
        bool _IsApplied;

        public bool IsApplied { get => _IsApplied; set => SetProperty(ref _IsApplied, value); }
    }

    /// <summary>A number of shuffles of the ball pool before a ball is drawn</summary>
    public class ShuffleViewModel : AudioOptionViewModel
    {
        /// <summary>
        /// The shuffle count as given; no range is enforced here.
        /// </summary>
        public int Value { get; set; }
    }

    /// <summary>A volume of the spin sound</summary>
    public class SoundFXViewModel : AudioOptionViewModel
    {
        /// <summary>
        /// The volume as given; no range is enforced here.
        /// </summary>
        public float Value { get; set; }
    }

    /// <summary>An audio setting: its label and its options, one of them applied; choosing one applies it alone</summary>
    public class AudioSettingsOptionsPageViewModel : ViewModelBase, IViewModelBase
    {
        public string LabelText { get; set; }

        public IReadOnlyList<AudioOptionViewModel> ItemBag { get; set; }

        /// <summary>
        /// Always reads null, so a bound picker shows no selection and choosing the same option
        /// again still reaches the setter.
        /// </summary>
        public AudioOptionViewModel SelectedItem
        {
            get => null;
            set
            {
                // A cleared selection (null) changes nothing.
                if (value == null)
                    return;
                value.IsApplied = true;
                // Clears every other option so that exactly one stays applied; ItemBag must be set
                // first, or this throws on null.
                foreach (var item in ItemBag)
                    if (item != value)
                        item.IsApplied = false;
            }
        }
    }
}
