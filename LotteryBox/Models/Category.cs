/*
 * Describes a category with a name, a color, game flags and ids, plus text fields for display. The
 * first group of properties only accepts values and stores them in private fields. The properties
 * from GameId on are auto-properties with both getters and setters.
 */
using System.ComponentModel;
namespace LotteryBox.Models
{
    public class Category : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName){ }

        string name;
        public string Name { set { name = value; } }

        bool isGame;
        public bool IsGame { set { isGame = value; } }

        bool isSystem;
        public bool IsSystem { set { isSystem = value; } }

        int gameType;
        public int GameType { set { gameType = value; } }

        int id;
        public int Id { set { id = value; } }

        string color;
        public string Color { set { color = value; } }

        bool _IsShowInFeedPage;
        public bool IsShowInFeedPage { set { _IsShowInFeedPage = value; } }

        /// <summary>
        /// GameId has its own storage, apart from the id field behind Id, so setting one leaves the
        /// other unchanged.
        /// </summary>
        public int GameId { get; set; }
        public string RemaingDays { get; set; }
        public bool IsExpired { get; set; }
        public string DaysRemaining { get; set; }
        public string ExpiredText { get; set; }
        public string HistoryDate { get; set; }
        public string HistoryDateLimit { get; set; }
        public int UseCount { get; set; }
        public string DisplaySubHeader { get; set; }
    }
}
