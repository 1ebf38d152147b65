namespace LotteryBox.Validation
{
    /// <summary>
    /// A model that keeps validation messages per property
    /// </summary>
    public interface IValidatable
    {
        /// <summary>
        /// currentGame may be left out, and then it is null.
        /// </summary>
        void Validate(LotteryBox.Models.GameRule currentGame = null);
    }

    public interface IValidationMessage
    {
        string Message { get; }
    }
}
