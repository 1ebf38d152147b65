/*
 * Holds the minimum and maximum of a custom range as picker text and checks that they form a valid
 * integer range.
 */
using LotteryBox.Resources;
using LotteryBox.Validation;

namespace LotteryBox.Models
{
    /// <summary>
    /// CustomRangeItem
    /// </summary>
    public class CustomRangeItem : ValidatableBase
    {
        string _SelectedDataTypeMin;
        string _SelectedDataTypeMax;
        /// <summary>
        /// Stored game rule, set through GameRule; Validate passes its own parameter to the base
        /// check instead of this one.
        /// </summary>
        GameRule gameRule;

        public CustomRangeItem( )
        {
        }
        public string SelectedDataTypeMin { get => _SelectedDataTypeMin; set => _SelectedDataTypeMin = value; }
        public string SelectedDataTypeMax { get => _SelectedDataTypeMax; set => _SelectedDataTypeMax = value; }
        public GameRule GameRule { get => gameRule; set => gameRule = value; }

        public void Clear()
        {
            SelectedDataTypeMin = string.Empty;
            SelectedDataTypeMax = string.Empty;
        }

        /// <summary>
        /// Only the first failure is reported. A bad minimum hides the maximum check, and the order
        /// check runs only when both values parse. Example: "10" and "5" fail as minimum above
        /// maximum, while "3" and "3" pass.
        /// </summary>
        public override void Validate(GameRule gameRule)
        {
            base.Validate(gameRule);

            if (!int.TryParse(SelectedDataTypeMin, out var min))
                AddError(AppResources.MinValueIsRequired);
            else if (!int.TryParse(SelectedDataTypeMax, out var max))
                AddError(AppResources.MaxValueIsRequired);
            else if (min > max)
                AddError("The minimum value is above the maximum value");
        }
    }
}
