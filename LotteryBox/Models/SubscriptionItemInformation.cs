/*
 * Holds display data for one subscription option: name, type and sequence numbers, active and
 * selected flags, colours, and period, introductory-period and savings text. It does not implement
 * INotifyPropertyChanged, so bound views do not see later changes on their own. Each setter stores
 * the value only when it differs from the current one.
 */
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class SubscriptionItemInformation
    {
        private string _Name;
        private int _ItemType;
        private bool _IsActive;
        private int _Sequence;
        private string _Forground;
        private Color _BackgroundColor, _FrameBorderColor;
        private string _IntroductoryPeriodType;
        private string _SubscriptionType;
        private string _Period;
        private bool _IsSelected;
        private string _Savings;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            set
            {
                if (_Name != value)
                    _Name = value;
            }
            get { return _Name; }
        }
        /// <summary>
        /// ItemType and Sequence are ints that default to 0; nothing here gives their values a
        /// meaning or a range.
        /// </summary>
        public int ItemType
        {
            set
            {
                if (_ItemType != value)
                    _ItemType = value;
            }
            get { return _ItemType; }
        }

        /// <summary>
        /// Forground is a string, while the two colours below are Color values, so this text must
        /// be converted before it can be used as a Color.
        /// </summary>
        public string Forground
        {
            set
            {
                if (_Forground != value)
                    _Forground = value;
            }
            get { return _Forground; }
        }


        /// <summary>
        /// The != uses Xamarin.Forms Color equality, so an identical colour is not stored again.
        /// </summary>
        public Color BackgroundColor
        {
            set
            {
                if (_BackgroundColor != value)
                    _BackgroundColor = value;
            }
            get { return _BackgroundColor; }
        }

        public Color FrameBorderColor
        {
            set
            {
                if (_FrameBorderColor != value)
                    _FrameBorderColor = value;
            }
            get { return _FrameBorderColor; }
        }

        public int Sequence
        {
            set
            {
                if (_Sequence != value)
                    _Sequence = value;
            }
            get { return _Sequence; }
        }

        /// <summary>
        /// IsActive and IsSelected are separate flags; selecting an item does not change IsActive,
        /// and the reverse holds too.
        /// </summary>
        public bool IsActive
        {
            set
            {
                if (_IsActive != value)
                    _IsActive = value;
            }
            get { return _IsActive; }
        }

        public string IntroductoryPeriodType
        {
            set
            {
                if (_IntroductoryPeriodType != value)
                    _IntroductoryPeriodType = value;
            }
            get { return _IntroductoryPeriodType; }
        }

        public string SubscriptionType
        {
            set
            {
                if (_SubscriptionType != value)
                    _SubscriptionType = value;
            }
            get { return _SubscriptionType; }
        }

        public string Period
        {
            set
            {
                if (_Period != value)
                    _Period = value;
            }
            get { return _Period; }
        }

        public bool IsSelected
        {
            set
            {
                if (_IsSelected != value)
                    _IsSelected = value;
            }
            get { return _IsSelected; }
        }

        /// <summary>
        /// Savings is display text; nothing here computes an amount from Period or
        /// SubscriptionType.
        /// </summary>
        public string Savings
        {
            set
            {
                if (_Savings != value)
                    _Savings = value;
            }
            get { return _Savings; }
        }
    }
}
