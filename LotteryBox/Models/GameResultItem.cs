/*
 * Holds one draw for the latest draw screen. Up to seven main ball values, the mega balls and the
 * bonus ball are stored as text, so an unused position can be left null or empty. WinningNumber
 * joins only the non-empty main balls with "-", so Ball1 "4", Ball2 "17" and the rest empty give
 * "4-17". Mega and bonus balls are never included.
 */
using System;
using System.Linq;
using LotteryBox.Data.Models;

using System.Runtime.CompilerServices;

namespace LotteryBox.Models
{
    /// <summary>
    /// GameResultsItem: Used with Latest Draw Screen
    /// </summary>
    public partial class GameResultItem
    {
        int _Id;
        /// <summary>
        /// Main ball values in draw order; WinningNumber keeps that order and skips gaps.
        /// </summary>
        string _Ball1;
        string _Ball2;
        string _Ball3;
        string _Ball4;
        string _Ball5;
        string _Ball6;
        string _Ball7;
        string _MegaBall1;
        string _MegaBall2;
        string _BonusBall;
        DateTime _DrawDate;
        int _GameType;
        string _GameName;
        string _GameWildCard;
        string _Jackpot;
        string _Message;


        public GameResultItem()
        {
        }

        public int Id { get => _Id; set => _Id = value; }
        public string Ball1 { get => _Ball1; set => _Ball1 = value; }
        public string Ball2 { get => _Ball2; set => _Ball2 = value; }
        public string Ball3 { get => _Ball3; set => _Ball3 = value; }
        public string Ball4 { get => _Ball4; set => _Ball4 = value; }
        public string Ball5 { get => _Ball5; set => _Ball5 = value; }
        public string Ball6 { get => _Ball6; set => _Ball6 = value; }
        public string Ball7 { get => _Ball7; set => _Ball7 = value; }
        public string MegaBall1 { get => _MegaBall1; set => _MegaBall1 = value; }
        public string MegaBall2 { get => _MegaBall2; set => _MegaBall2 = value; }
        public string BonusBall { get => _BonusBall; set => _BonusBall = value; }
        public DateTime DrawDate { get => _DrawDate; set => _DrawDate = value; }
        public int GameType { get => _GameType; set => _GameType = value; }
        public string GameName { get => _GameName; set => _GameName = value; }
        public string GameWildCard { get => _GameWildCard; set => _GameWildCard = value; }
        public string Jackpot { get => _Jackpot; set => _Jackpot = value; }
        public string Message { get => _Message; set => _Message = value; }

        /// <summary>
        /// The stored integer is cast straight to GameType without checking that it names a defined
        /// value.
        /// </summary>
        public Data.Enums.GameType LotteryGameType => (Data.Enums.GameType)_GameType;

        /// <summary>The numbers drawn, joined by "-"</summary>
        public string WinningNumber => string.Join("-", new[] { _Ball1, _Ball2, _Ball3, _Ball4, _Ball5, _Ball6, _Ball7 }.Where(b => !string.IsNullOrEmpty(b)));

    }
}
