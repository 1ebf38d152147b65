using System;

using LotteryBox.Validation;

namespace LotteryBox.Models
{
    /// <summary>
    /// Feature item - used with Purchasing Features.
    /// </summary>
    public class FeatureItem : ValidatableBase
    {
        int _Id;
        string _Key;
        DateTime _StartDate;
        DateTime _EndDate;
        decimal _ContributionCost;
        bool _HasMembers;
        bool _AlwaysCheckLatestDraw;
        int _MemberCount;
        int _GameType;

        public FeatureItem()
        {
        }

        public int Id { get => _Id; set => _Id = value; }
        public int GameType { get => _GameType; set => _GameType = value; }
        public string Key { get => _Key; set => _Key = value; }

        /// <summary>
        /// Clears all fields in current screen.
        /// </summary>
        public void Clear()
        {
            // Only Id and GameType are reset, to -1; Key and the other values stay as they were.
            Id = -1;
            GameType = -1;
        }

        /// <summary>
        /// This never records an error and does not call the base validation.
        /// </summary>
        public override void Validate(GameRule currentGame = null)
        {
            return;
        }

        // The exclusive feature of the day (ExclusiveCodePageViewModel): its code is Key
        public int FeatureID { get => Id; set => Id = value; }
        /// <summary>
        /// Value and Key share storage, as do FeatureID and Id, so setting either name changes
        /// both.
        /// </summary>
        public string Value { get => Key; set => Key = value; }
        public DateTime Date { get; set; }
        public string Lottery { get; set; }
        public string Mechanism { get; set; }
        public string Title { get; set; }
        public string UniqueID { get; set; }
    }
}
