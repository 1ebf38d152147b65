using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryKit;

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
            // Id and GameType of -1 mark a cleared item, and CreatedDate restarts at the local
            // time now.
            Id = -1;
            IsSystem = false;
            Name = string.Empty;
            CollectionSummary = string.Empty;
            GameType = -1;
            CreatedDate = DateTime.Now;
        }

        /// <summary>
        /// This records no errors of its own and does not call the base validation.
        /// </summary>
        public override void Validate(GameRule currentGame = null)
        {
        }

        #region The collection's combinations

        /// <summary>The kind of combination the item adds, as the add page lists it</summary>
        public string Title { get; set; }

        public CombinationType CombinationType { get; set; }

        public string GameName { get; set; }

        public bool IsBusy { get; set; }

        /// <summary>The collection as a pool: its name, its game and its first combination's numbers</summary>
        public PoolItemDetail pool { get; set; }

        public GameDetail GameDetail { get; set; } = new GameDetail();

        /// <summary>
        /// Starts empty, so NumbersText is "" until a combination is added; two combinations read,
        /// e.g., "3, 12 | 7, 9".
        /// </summary>
        public List<Combination> Combinations { get; set; } = new List<Combination>();

        /// <summary>The collection's combinations, as the lists show them</summary>
        public string NumbersText => string.Join(" | ", Combinations.Select(c => string.Join(", ", c.Balls.Select(b => b.BallNumber))));

        /// <summary>
        /// The numbers typed into a combination item ("3, 12, 25") as the balls of one combination of this collection:
        /// what is not a number is left out, and so is a number given twice
        /// </summary>
        public void ConvertToBalls(CombinationItem item, out List<IEnumerable<Number>> collectionNumbers)
        {
            // Commas and spaces both separate numbers, and empty pieces are dropped, so "3,,12
            // 25" works. A null text gives no balls. For example, "3, x, 12, 3" gives 3 and 12,
            // with the first occurrence keeping its place.
            var numbers = (item.BallNumber ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(n => int.TryParse(n, out var number) ? number : (int?)null).Where(n => n != null).Distinct();
            // There is always exactly one inner list, possibly empty, and each ball carries this
            // collection's Id.
            collectionNumbers = new List<IEnumerable<Number>>
            {
                numbers.Select(n => new Number { BallNumber = n.Value, CustomCollectionID = Id }).ToList()
            };
        }

        #endregion
    }
}
