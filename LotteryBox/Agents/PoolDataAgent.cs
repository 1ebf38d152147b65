/*
 * Declares the public PoolDataAgent class, which contains no fields or methods.
 */
namespace LotteryBox.Agents
{
    using Common;
    using Data;
    using Data.Enums;
    using Data.Models;
    using Enums;
    using Models;

    public class PoolDataAgent
    {
    }
}
