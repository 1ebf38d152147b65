namespace LotteryBox.Enums
{
    /// <summary>The groups and screens of the settings items</summary>
    public enum SettingEnums
    {
        /// <summary>
        /// General is 0, the value held when no group is set.
        /// </summary>
        General,
        AboutScreen
    }

    /// <summary>Whether a settings item is shown as a title</summary>
    public enum IsTitledType
    {
        NotTitled,
        IsTitled
    }
}
