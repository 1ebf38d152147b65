using LotteryBox.Validation;

namespace LotteryBox.Models
{
    public class PoolCountInfo : ValidatableBase
    {
        private int _TotalCount;

        private int _ActiveCount;

        public int TotalCount
        {
            set
            {
                if (this._TotalCount != value)
                {
                    this._TotalCount = value;
                    base.OnPropertyChanged("TotalCount");
                }
            }
        }

        public int ActiveCount
        {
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
