/*
 * Declares DatabaseAgent as a static class in the LotteryBox.Agents namespace. It has no members,
 * and because it is static it can never be instantiated.
 */
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using Xamarin.Essentials;
using LotteryBox.Common;
using LotteryBox.Models;
using GameType = LotteryBox.Data.Enums.GameType;

namespace LotteryBox.Agents
{
    using Data;
    using Data.Enums;
    using Data.Models;
    using Enums;
    using Common;
    using Models;

    public static class DatabaseAgent
    {
    }
}
