/*
 * Plain record that ties a user and an integer game type to a Guid and a flag.
 */
using System;

namespace LotteryBox.Models
{
    public class BoutiqueArtifactItem
    {
        public Guid Id { set; get; }
        public string UserId { set; get; }
        public int GameType { set; get; }
        public string Flag { set; get; }
    }
}
