using LotteryBox.IContracts;
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class PoolItemDetail : IPoolItemDetail, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _ImageSource;

        private string _GameItemDescription;

        private string _ItemStatusSwitch;

        private bool _HasMembers;

        private string _Fund;

        private decimal _ContributionCost;

        private string _ContributionCostText;

        private int _MemberCount;

        private string _MemberCountText;

        private string _DrawDateRange;

        private DateTime _DrawStartDate;

        private DateTime _DrawEndDate;

        private string _CombinationCount;

        private bool _IsCustomGame;

        private bool _IsActive;

        private int _GameItemId;

        private string _GameItemName;

        private string _DisplayName;

        private string _ParentId;

        private string _ParentListName;

        private string _GameTitle;

        private string _GameItemIcon;

        private string _GameItemBackground;

        private bool _IsSymbolIcon;

        private Color _SymbolForeground;

        private Color _DescriptionTextColor;

        private Color _CircleImageFillColor;

        private int _GameType;

        public string ItemStatusSwitch
        {
            set
            {
                if (this._ItemStatusSwitch != value)
                {
                    this._ItemStatusSwitch = value;
                    this.OnPropertyChanged("ItemStatusSwitch");
                }
            }
        }

        public int GameItemId
        {
            set
            {
                if (this._GameItemId != value)
                {
                    this._GameItemId = value;
                    this.OnPropertyChanged("GameItemId");
                }
            }
        }

        public string GameItemName
        {
            set
            {
                if (this._GameItemName != value)
                {
                    this._GameItemName = value;
                    this.OnPropertyChanged("GameItemName");
                }
            }
        }

        public string DisplayName
        {
            set
            {
                if (this._DisplayName != value)
                {
                    this._DisplayName = value;
                    this.OnPropertyChanged("DisplayName");
                }
            }
        }

        public string ParentId
        {
            set
            {
                if (this._ParentId != value)
                {
                    this._ParentId = value;
                    this.OnPropertyChanged("ParentId");
                }
            }
        }

        public string ParentListName
        {
            set
            {
                if (this._ParentListName != value)
                {
                    this._ParentListName = value;
                    this.OnPropertyChanged("ParentListName");
                }
            }
        }

        public string GameTitle
        {
            set
            {
                if (this._GameTitle != value)
                {
                    this._GameTitle = value;
                    this.OnPropertyChanged("GameTitle");
                }
            }
        }

        public string GameItemIcon
        {
            set
            {
                if (this._GameItemIcon != value)
                {
                    this._GameItemIcon = value;
                    this.OnPropertyChanged("GameItemIcon");
                }
            }
        }

        public string GameItemBackground
        {
            set
            {
                if (this._GameItemBackground != value)
                {
                    this._GameItemBackground = value;
                    this.OnPropertyChanged("GameItemBackground");
                }
            }
        }

        public bool IsSymbolIcon
        {
            set
            {
                if (this._IsSymbolIcon != value)
                {
                    this._IsSymbolIcon = value;
                    this.OnPropertyChanged("IsSymbolIcon");
                }
            }
        }

        public Color SymbolForeground
        {
            set
            {
                if (this._SymbolForeground != value)
                {
                    this._SymbolForeground = value;
                    this.OnPropertyChanged("SymbolForeground");
                }
            }
        }

        public string ImageSource
        {
            set
            {
                if (this._ImageSource != value)
                {
                    this._ImageSource = value;
                    this.OnPropertyChanged("ImageSource");
                }
            }
        }

        public string GameItemDescription
        {
            set
            {
                if (this._GameItemDescription != value)
                {
                    this._GameItemDescription = value;
                    this.OnPropertyChanged("GameItemDescription");
                }
            }
        }

        public Color DescriptionTextColor
        {
            set
            {
                if (this._DescriptionTextColor != value)
                {
                    this._DescriptionTextColor = value;
                    this.OnPropertyChanged("DescriptionTextColor");
                }
            }
        }

        public bool HasMembers
        {
            set
            {
                if (this._HasMembers != value)
                {
                    this._HasMembers = value;
                    this.OnPropertyChanged("HasMembers");
                }
            }
        }

        public string Fund
        {
            set
            {
                if (this._Fund != value)
                {
                    this._Fund = value;
                    this.OnPropertyChanged("Fund");
                }
            }
        }

        public decimal ContributionCost
        {
            set
            {
                if (this._ContributionCost != value)
                {
                    this._ContributionCost = value;
                    this.OnPropertyChanged("ContributionCost");
                }
            }
        }

        public string ContributionCostText
        {
            set
            {
                if (this._ContributionCostText != value)
                {
                    this._ContributionCostText = value;
                    this.OnPropertyChanged("ContributionCostText");
                }
            }
        }

        public int MemberCount
        {
            set
            {
                if (this._MemberCount != value)
                {
                    this._MemberCount = value;
                    this.OnPropertyChanged("MemberCount");
                }
            }
        }

        public string MemberCountText
        {
            set
            {
                if (this._MemberCountText != value)
                {
                    this._MemberCountText = value;
                    this.OnPropertyChanged("MemberCountText");
                }
            }
        }

        public string DrawDateRange
        {
            set
            {
                if (this._DrawDateRange != value)
                {
                    this._DrawDateRange = value;
                    this.OnPropertyChanged("DrawDateRange");
                }
            }
        }

        public DateTime DrawStartDate
        {
            set
            {
                if (this._DrawStartDate != value)
                {
                    this._DrawStartDate = value;
                    this.OnPropertyChanged("DrawStartDate");
                }
            }
        }

        public DateTime DrawEndDate
        {
            set
            {
                if (this._DrawEndDate != value)
                {
                    this._DrawEndDate = value;
                    this.OnPropertyChanged("DrawEndDate");
                }
            }
        }

        public string CombinationCount
        {
            set
            {
                if (this._CombinationCount != value)
                {
                    this._CombinationCount = value;
                    this.OnPropertyChanged("CombinationCount");
                }
            }
        }

        public bool IsCustomGame
        {
            set
            {
                if (this._IsCustomGame != value)
                {
                    this._IsCustomGame = value;
                    this.OnPropertyChanged("IsCustomGame");
                }
            }
        }

        public bool IsActive
        {
            set
            {
                if (this._IsActive != value)
                {
                    this._IsActive = value;
                    this.OnPropertyChanged("IsActive");
                }
            }
        }

        public Color CircleImageFillColor
        {
            set
            {
                if (this._CircleImageFillColor != value)
                {
                    this._CircleImageFillColor = value;
                    this.OnPropertyChanged("CircleImageFillColor");
                }
            }
        }

        public int GameType
        {
            set
            {
                if (this._GameType != value)
                {
                    this._GameType = value;
                    this.OnPropertyChanged("GameType");
                }
            }
        }

        // The pool as IPoolItemDetail reads it: the game item's id, names and contribution
        int IPoolItemDetail.Id => _GameItemId;
        int IPoolItemDetail.idPool => _GameItemId;
        string IPoolItemDetail.PoolName => _GameItemName;
        string IPoolItemDetail.CustomPoolName => _DisplayName;
        string IPoolItemDetail.GameName => _GameTitle;
        int IPoolItemDetail.GameType => _GameType;
        decimal IPoolItemDetail.Fee => _ContributionCost;
        string IPoolItemDetail.Locator => _ParentId;

        /// <summary>The pool's combinations, checked against a custom game's draw</summary>
        public System.Collections.Generic.List<LotteryBox.Data.Models.PoolCombination> Combinations { get; set; } = new System.Collections.Generic.List<LotteryBox.Data.Models.PoolCombination>();
    }
}
