using SQLite;

namespace LotteryBox.Data.Models
{
    public class CustomCollection
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string Name { get; set; }
        [NotNull]
        public int GameType { get; set; }
        public string GameName { get; set; }
        public int Gematria { get; set; }
        public int Numerology { get; set; }
        public int Root { get; set; }
        public string Calculation { get; set; }
        public int Soul { get; set; }
    }
}
