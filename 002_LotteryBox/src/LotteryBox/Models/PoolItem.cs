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
            set
            {
                if (this._Name != value)
                {
                    this._Name = value;
                    base.OnPropertyChanged("Name");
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
                    base.OnPropertyChanged("ContributionCost");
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

        public override void Validate(LotteryBox.Models.GameRule currentGame = null)
        {
        }
    }
}
