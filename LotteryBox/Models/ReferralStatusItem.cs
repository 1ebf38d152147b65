/*
 * Plain record of a referral status, its image name and an integer amount.
 */
namespace LotteryBox.Models
{
    public class ReferralStatusItem
    {
        public string Status { set; get; }
        public string Image { set; get; }
        public int Amount { set; get; }       
    }
}
