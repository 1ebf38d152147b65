using System.Threading.Tasks;

namespace LotteryBox.IContracts
{
    /// <summary>The iOS share sheet for a text, a file and a link</summary>
    public interface IIosShareService
    {
        /// <summary>
        /// Every part is optional, so the sheet shares only what is passed.
        /// </summary>
        Task ShowShareMenu(string message = null, string filePath = null, string url = null);

        /// <summary>
        /// A ticket share always takes both a message and an image file.
        /// </summary>
        Task ShowTicketShareMenu(string message, string filePath);
    }

    /// <summary>Shares a file (an image of a ticket or of results) with a title</summary>
    public interface IShareContent
    {
        Task ShareAsync(string title, string filePath);
    }
}
