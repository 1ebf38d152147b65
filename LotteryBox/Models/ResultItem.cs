/*
 * Plain record of one draw: its date, plus the winning numbers, cash ball and jackpot as text.
 */
using System;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class ResultItem
    {
        public DateTime DrawDate { set; get; }
        public string WinningNumbers { set; get; }
        public string CashBall { set; get; }
        public string JackpotAmount { set; get; }

    }
}
