using LotteryBox.Validation;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    /// <summary>
    /// Combination Item - used with adding winning combinations 
    /// </summary>
    public partial class CombinationItem : ValidatableBase
    {
        int _Id;
        string _BallNumber;
        string _FillColor;
        bool _IsEnabled;
        bool _IsMegaPoolNumber;
        bool _IsVisible;


        public CombinationItem()
        {
        }

        public int Id { get => _Id; set => _Id = value; }
        public string BallNumber { get => _BallNumber; set => _BallNumber = value; }
        public Color BallColor { get; set; }
        public Color TextColor { get; set; }
        public string FillColor { get => _FillColor; set => _FillColor = value; }
        public bool IsEnabled { get => _IsEnabled; set => _IsEnabled = value; }
        public bool IsMegaPoolNumber { get => _IsMegaPoolNumber; set => _IsMegaPoolNumber = value; }
        public bool IsVisible { get => _IsVisible; set => _IsVisible = value; }
    }
}
