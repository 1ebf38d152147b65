using System;

using LotteryBox.Validation;

namespace LotteryBox.Models
{
    /// <summary>
    /// CustomCollectionItem - Used with managing your own custom collection numbers [ADD CUSTOM COLLECTION FORM]
    /// </summary>
    public class CustomCollectionItem : ValidatableBase
    {
        int _Id;
        string _Name;
        bool _IsDefault;
        string _CollectionSummary;
        int _GameType;
        bool _IsSystem;
        DateTime _CreatedDate;

        public CustomCollectionItem()
        {

        }

        public int Id { get => _Id; set => _Id = value; }
        //
        // Summary:
        //     GameType [0 = Power Ball, 1 = Mega Millions]
        public int GameType { get => _GameType; set => _GameType = value; }
        //
        // Summary:
        //     IsSystem [If I created the collection - true, else false]
        public bool IsSystem { get => _IsSystem; set => _IsSystem = value; }
        //
        // Summary:
        //     CreateDate - [Date the Collection was created]
        public DateTime CreatedDate { get => _CreatedDate; set => _CreatedDate = value; }
        public string Name { get => _Name; set => _Name = value; }
        public string CollectionSummary { get => _CollectionSummary; set => _CollectionSummary = value; }
        public bool IsDefault { get => _IsDefault; set => _IsDefault = value; }

        //
        // Summary:
        //     Clears all fields in current screen.
        public void Clear()
        {
            Id = -1;
            IsSystem = false;
            Name = string.Empty;
            CollectionSummary = string.Empty;
            GameType = -1;
            CreatedDate = DateTime.Now;
        }

        public override void Validate(GameRule currentGame = null)
        {
        }
    }
}
