/*
 * Holds one active pool's summary for the dashboard as bindable properties on top of
 * ValidatableBase. Each setter compares the new value with its backing field. Only when they
 * differ does it store the value and call the base's OnPropertyChanged with the property's name,
 * so assigning an equal value raises nothing.
 */
using LotteryBox.Data.Enums;
using LotteryBox.Validation;

namespace LotteryBox.Models
{
    public class ActivePoolInfo : ValidatableBase
    {
        private string _GameName;

        private GameType _GameType;

        private int _PoolCount;

        private int _Id;

        /// <summary>
        /// The notification names in this class are string literals, so renaming a property also
        /// means updating its literal, or bound views stop refreshing.
        /// </summary>
        public int Id
        {
            get => this._Id;
            set
            {
                if (this._Id != value)
                {
                    this._Id = value;
                    base.OnPropertyChanged("Id");
                }
            }
        }

        public string GameName
        {
            set
            {
                if (this._GameName != value)
                {
                    this._GameName = value;
                    base.OnPropertyChanged("GameName");
                }
            }
        }

        public GameType GameType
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

        public int PoolCount
        {
            set
            {
                if (this._PoolCount != value)
                {
                    this._PoolCount = value;
                    base.OnPropertyChanged("PoolCount");
                }
            }
        }

        /// <summary>The contacts that have paid into the pool</summary>
        public int Members { get; set; }

    }
}
