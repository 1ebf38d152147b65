/*
 * Holds a pool's editable fields (name, contribution cost, dates, member flags, game type) with
 * change notification through ValidatableBase, plus extras for list display. Setters notify only
 * on a change, except Id, which stores its value without notifying. PoolID and PoolName are
 * aliases that route writes through Id and Name. Clear resets all nine backing fields directly, so
 * it raises no events and leaves the auto-properties untouched. Validate adds the name rules on
 * top of the base validation.
 */
using LotteryBox.Resources;
using LotteryBox.Validation;
using System;
using System.Runtime.CompilerServices;

namespace LotteryBox.Models
{
    public class PoolItem : ValidatableBase
    {
        private int _Id;

        private string _Name;

        private DateTime _StartDate;

        private DateTime _EndDate;

        private decimal _ContributionCost;

        private bool _HasMembers;

        private bool _AlwaysCheckLatestDraw;

        private int _MemberCount;

        private int _GameType;

        public int Id
        {
            get => this._Id;
            set
            {
                this._Id = value;
            }
        }

        public PoolItem()
        {
        }

        public int GameType
        {
            get => this._GameType;
            set
            {
                if (this._GameType != value)
                {
                    this._GameType = value;
                    base.OnPropertyChanged("GameType");
                }
            }
        }

        public string Name
        {
            get => this._Name;
            set
            {
                if (this._Name != value)
                {
                    this._Name = value;
                    base.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Decimal values are compared with !=, so 5 and 5.00 count as equal, and assigning one
        /// over the other raises nothing.
        /// </summary>
        public decimal ContributionCost
        {
            get => this._ContributionCost;
            set
            {
                if (this._ContributionCost != value)
                {
                    this._ContributionCost = value;
                    base.OnPropertyChanged("ContributionCost");
                }
            }
        }

        public bool HasMembers
        {
            get => this._HasMembers;
            set
            {
                if (this._HasMembers != value)
                {
                    this._HasMembers = value;
                    base.OnPropertyChanged("HasMembers");
                }
            }
        }

        public bool AlwaysCheckLatestDraw
        {
            set
            {
                if (this._AlwaysCheckLatestDraw != value)
                {
                    this._AlwaysCheckLatestDraw = value;
                    base.OnPropertyChanged("AlwaysCheckLatestDraw");
                }
            }
        }

        public DateTime StartDate
        {
            get => this._StartDate;
            set
            {
                if (this._StartDate != value)
                {
                    this._StartDate = value;
                    base.OnPropertyChanged("StartDate");
                }
            }
        }

        public DateTime EndDate
        {
            get => this._EndDate;
            set
            {
                if (this._EndDate != value)
                {
                    this._EndDate = value;
                    base.OnPropertyChanged("EndDate");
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
                    base.OnPropertyChanged("MemberCount");
                }
            }
        }

        /// <summary>
        /// Writes fields instead of properties, so bound views are not told of the reset. Both
        /// dates become the current local time, not MinValue, and auto-properties such as GameName,
        /// Numbers and Message keep their values.
        /// </summary>
        public void Clear()
        {
            this._Id = 0;
            this._Name = "";
            this._ContributionCost = 0m;
            this._HasMembers = false;
            this._AlwaysCheckLatestDraw = false;
            this._StartDate = DateTime.Now;
            this._EndDate = DateTime.Now;
            this._MemberCount = 0;
            this._GameType = 0;
        }

        /// <summary>
        /// Runs the base checks first, then passes AddError either a message or null for each name
        /// rule. For example, a null name gives PoolNameRequired, and because null?.Length &gt; 51
        /// is false, the length rule passes null. A 52-character name passes the first rule and
        /// gives PoolNameMaxLength, while 51 characters passes both.
        /// </summary>
        public override void Validate(LotteryBox.Models.GameRule currentGame = null)
        {
            base.Validate(currentGame);
            AddError(string.IsNullOrWhiteSpace(this._Name) ? AppResources.PoolNameRequired : null);
            AddError(this._Name?.Length > 51 ? AppResources.PoolNameMaxLength : null);
        }

        /// <summary>
        /// Alias of Id: it reads _Id and writes through Id, so it also raises no notification.
        /// </summary>
        public int PoolID { get => this._Id; set => this.Id = value; }

        /// <summary>
        /// Alias of Name; writes go through Name and notify as "Name".
        /// </summary>
        public string PoolName { get => this._Name; set => this.Name = value; }

        public string GameName { get; set; }

        /// <summary>The pool's combination, its numbers joined by "-"</summary>
        public string Numbers { get; set; }

        public DateTime DateCreated { get; set; }

        public string Message { get; set; }

        public int ListId { get; set; }

        public bool CanEdit { get; set; }
    }
}
