/*
 * Declares HexAgent as a public class that defines no members.
 */
namespace LotteryBox.Agents
{
    public class HexAgent
    {
    }
}
