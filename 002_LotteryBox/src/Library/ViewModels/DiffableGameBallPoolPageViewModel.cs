using LotteryBox.Controls;
using LotteryBox.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class DiffableGameBallPoolPageViewModel : ViewModelBase
    {
        INavigation _Navigation;
        bool _IsShowControls;
        string _Message;
        CombinationItem _CombinationItem;
        GameInfo _GameInformation;
        GameRule _GameRule;
        HistoryItem _OwnCombinationLineItem;
        CombinationType _CombinationType;
        bool _IsAddToCustomPool;
        IPoolItemDetail _SelectedPoolItemDetail;
        AudioSettings _AudioSetting;
        ShadowCombinationItem _ShadowCombinationDisplay;
        bool _CanSave;
        ObservableRangeCollection<CombinationItem> _ShuffledBalls = new ObservableRangeCollection<CombinationItem>();
        ObservableCollection<CombinationItem> _BallsBag = new ObservableCollection<CombinationItem>();
        List<Category> _Categories = new List<Category>();
        bool _CanDraw;
        bool _CanUpdateSnapshot;
        bool _IsCanceled;
        HashSet<CombinationItem> _MainBallPlay = new HashSet<CombinationItem>();
        HashSet<CombinationItem> _MegaBallPlay = new HashSet<CombinationItem>();
        public ObservableCollection<CombinationItem> BallsBag { set { } }
        public List<Category> Categories { set { } }
        public bool CanDraw { set { } }
        public bool CanUpdateSnapshot { set { } }
        public bool IsCanceled { set { } }
        public ObservableRangeCollection<CombinationItem> ShuffledBalls { set { } }
        public HashSet<CombinationItem> MainBallPlay { set { } }
        public HashSet<CombinationItem> MegaBallPlay { set { } }
        public GridView BallPool { get; set; }
        public CombinationItem CombinationItem { set { } }
        public bool IsShowControls { set { } }
        public string Message { set { } }
        public GameInfo GameInformation { set { } }
        public GameRule GameRule { set { } }
        public CombinationType CombinationType { set { } }
        public HistoryItem OwnCombinationLineItem { set { } }
        public bool IsAddToCustomPool { set { } }
        public IPoolItemDetail SelectedPoolItemDetail { set { } }
        public AudioSettings AudioSetting { set { } }
        public ShadowCombinationItem ShadowCombinationDisplay { set { } }
        public bool CanSave { set { } }
        public DiffableGameBallPoolPageViewModel(INavigation navigation)
        {
            _Navigation = navigation;
        }
        public void RemoveBall(CombinationItem item)
        {
        }
        private static void HighlightSelectedBall(CombinationItem item)
        {
        }
        private void dsd(CombinationItem o)
        {
        }
    }
}
