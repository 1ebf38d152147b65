/*
 * Plain record for a store item: a string id, names, a description, a chips amount and a required
 * records count.
 */
namespace LotteryBox.Models
{
    public class BoutiqueItem
    {
        public string Id { set; get; }
        public string Name { set; get; }
        public string Description { set; get; }
        public string FriendlyName { set; get; }
        public int ChipsAmount { set; get; }
        public int RequiredRecords { set; get; }
    }
}
