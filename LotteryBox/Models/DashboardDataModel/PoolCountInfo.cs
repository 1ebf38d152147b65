/*
 * Holds the total and active pool counts as two bindable properties, and each setter stores and
 * notifies through the base's OnPropertyChanged only when the count differs from the stored one.
 */
using LotteryBox.Validation;

namespace LotteryBox.Models
{
    public class PoolCountInfo : ValidatableBase
    {
        private int _TotalCount;

        private int _ActiveCount;

        public int TotalCount
        {
            get => this._TotalCount;
            set
            {
                if (this._TotalCount != value)
                {
                    this._TotalCount = value;
                    base.OnPropertyChanged("TotalCount");
                }
            }
        }

        /// <summary>
        /// Stored independently of TotalCount, so callers set each count themselves.
        /// </summary>
        public int ActiveCount
        {
            get => this._ActiveCount;
            set
            {
                if (this._ActiveCount != value)
                {
                    this._ActiveCount = value;
                    base.OnPropertyChanged("ActiveCount");
                }
            }
        }
    }
}
