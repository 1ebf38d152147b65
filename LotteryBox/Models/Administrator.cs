/*
 * Holds an identifier string that callers can assign through Id.
 */
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.ViewModels;

namespace LotteryBox.Models
{
    public class Administrator
    {
        string id;
        public string Id { set { id = value; } }
    }
}
