/*
 * Theme entry for a picker: an id, internal and display names, colours, current and exclusive
 * flags, plus a transaction type and last-updated text. It derives from TrackableObject, and its
 * own setters store only changed values without raising anything themselves.
 */
using System.ComponentModel;
using Xamarin.Forms;
using LotteryBox.ViewModels;

namespace LotteryBox.Models
{
    public class ThemeItem : TrackableObject
    {
        private int _Id;
        private string _Name, _DisplayName;
        private bool _IsCurrent, _IsExclusive;

        /// <summary>
        /// CloudKitTransactionType is a raw int and LastUpdatedDate is text; neither is parsed or
        /// validated here.
        /// </summary>
        public int CloudKitTransactionType { set; get; }

        public string LastUpdatedDate { set; get; }

        public int Id
        {
            set
            {
                if (_Id != value)
                    _Id = value;
            }
            get { return _Id; }
        }

        public string Name
        {
            set
            {
                if (_Name != value)
                    _Name = value;
            }
            get { return _Name; }
        }
        public string DisplayName
        {
            set
            {
                if (_DisplayName != value)
                    _DisplayName = value;
            }
            get { return _DisplayName; }
        }

        public Color BackgroundColor { set; get; }

        public Color ForegroundColor { set; get; }

        public Color CurrentThemeFillColor { set; get; }


        /// <summary>
        /// IsCurrent is set per item; nothing here clears it on the other items when one becomes
        /// current.
        /// </summary>
        public bool IsCurrent
        {
            set
            {
                if (_IsCurrent != value)
                    _IsCurrent = value;
            }
            get { return _IsCurrent; }
        }

        public bool IsExclusive
        {
            set
            {
                if (_IsExclusive != value)
                    _IsExclusive = value;
            }
            get { return _IsExclusive; }
        }
    }
}
