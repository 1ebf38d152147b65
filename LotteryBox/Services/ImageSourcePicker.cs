namespace LotteryBox.Services
{
    /// <summary>
    /// The file name comes straight from the number; for example, type 3 gives expense_3.png.
    /// </summary>
    public static class ImageSourcePicker
    {
        /// <summary>The icon of a kind of expense</summary>
        public static string GetExpenseImage(int expenseType) => $"expense_{expenseType}.png";
    }
}
