/*
 * Holds a store product's display and purchase data for data binding. Most text, number and flag
 * properties keep a private backing field and raise TrackableObject's OnPropertyChanged only when
 * the new value differs from the stored one. Many of them are write-only; only Name, Description,
 * FormattedPrice and IsSelected can be read back. The Color properties and Id, Title, Level and
 * IsExpanded are auto-properties that raise no change notification.
 */
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.IAP
{
    /// <summary>
    /// TrackableObject supplies the parameterless OnPropertyChanged that every notifying setter
    /// calls.
    /// </summary>
    public class InAppProduct:TrackableObject
    {
        /// <summary>
        /// Each field changes only through its own property's setter, which also reads it to
        /// compare.
        /// </summary>
        private bool _IsSelected;
        private string _Name;
        private string _Description;
        private long _Price;
        private string _FormattedPrice;
        private string _SubscriptionType;
        private string _Savings;
        private string _ProductIdentifier;
        private string _IntroductoryPeriodType;
        private string _SKU;
        private int _Sequence;
        private int _GameType;
        private bool _NeedsPreview;
        private int _RequiredRecords;
        private string _FriendlyName;
        public string Name
        {
            get { return _Name; }
            set
            {
                // String != compares contents, so assigning an equal but separate string raises no
                // event.
                if (_Name != value)
                {
                    _Name = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Description
        {
            get { return _Description; }
            set
            {
                if (_Description != value)
                {
                    _Description = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Price has no getter; FormattedPrice is set separately and is not computed from Price
        /// here.
        /// </summary>
        public long Price
        {
            set
            {
                if (_Price != value)
                {
                    _Price = value;
                    OnPropertyChanged();
                }
            }
        }
        public string FormattedPrice
        {
            get { return _FormattedPrice; }
            set
            {
                if (_FormattedPrice != value)
                {
                    _FormattedPrice = value;
                    OnPropertyChanged();
                }
            }
        }
        public string SKU
        {
            set
            {
                if (_SKU != value)
                {
                    _SKU = value;
                    OnPropertyChanged();
                }
            }
        }
        public string ProductIdentifier
        {
            set
            {
                if (_ProductIdentifier != value)
                {
                    _ProductIdentifier = value;
                    OnPropertyChanged();
                }
            }
        }
        public string IntroductoryPeriodType
        {
            set
            {
                if (_IntroductoryPeriodType != value)
                {
                    _IntroductoryPeriodType = value;
                    OnPropertyChanged();
                }
            }
        }
        public string SubscriptionType
        {
            set
            {
                if (_SubscriptionType != value)
                {
                    _SubscriptionType = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Savings
        {
            set
            {
                if (_Savings != value)
                {
                    _Savings = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// These can be set from outside but read only inside the class, and setting them raises no
        /// PropertyChanged.
        /// </summary>
        public Color SymbolForeground { set; private get; }
        public Color TextColor { set; private get; }

        public int Sequence
        {
            set
            {
                if (_Sequence != value)
                {
                    _Sequence = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Any int is accepted; no range is checked before it is stored.
        /// </summary>
        public int GameType
        {
            set
            {
                if (_GameType != value)
                {
                    _GameType = value;
                    OnPropertyChanged();
                }
            }
        }
        public bool NeedsPreview
        {
            set
            {
                if (_NeedsPreview != value)
                {
                    _NeedsPreview = value;
                    OnPropertyChanged();
                }
            }
        }
        public int RequiredRecords
        {
            set
            {
                if (_RequiredRecords != value)
                {
                    _RequiredRecords = value;
                    OnPropertyChanged();
                }
            }
        }
        public string FriendlyName
        {
            set
            {
                if (_FriendlyName != value)
                {
                    _FriendlyName = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Like SymbolForeground and TextColor, these are readable only inside the class and raise
        /// nothing when set.
        /// </summary>
        public Color ItemBackgroundColor { set; private get; }
        public Color FrameBorderColor { set; private get; }
        /// <summary>
        /// One of the four readable notifying properties; it notifies only on an actual flip
        /// between false and true.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        // A product as the store page lists it: Title is its App Store product id, Level its place in the list
        public int Id { get; set; }
        /// <summary>
        /// Title and Level, like Id, raise no notification, so changing them after binding does not
        /// refresh a bound view.
        /// </summary>
        public string Title { get; set; }
        public int Level { get; set; }

        /// <summary>The product's description is shown</summary>
        public bool IsExpanded { get; set; }
    }
}
