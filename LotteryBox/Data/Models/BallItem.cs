/*
 * Holds one draw's numbers as strings, six regular balls and two mega balls. It has no storage
 * attributes, and any property may stay null.
 */
namespace LotteryBox.Data.Models
{
    public class BallItem
    {
        public BallItem()
        {
        }

        public string Ball1 { get; set; }
        public string Ball2 { get; set; }
        public string Ball3 { get; set; }
        public string Ball4 { get; set; }
        public string Ball5 { get; set; }

        public string Ball6 { get; set; }

        public string MegaBall1 { get; set; }

        public string MegaBall2 { get; set; }
    }
}
