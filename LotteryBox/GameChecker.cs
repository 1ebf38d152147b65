/*
 * Declares GameChecker in the LotteryBox namespace; the class has no members.
 */
namespace LotteryBox
{
	public class GameChecker
	{
	}
}
