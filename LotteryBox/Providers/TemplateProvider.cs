/*
 * Declares a provider class whose only member is an empty constructor.
 */
using LotteryBox.Data.Models;

namespace LotteryBox.Providers
{
    public class TemplateProvider
    {
        public TemplateProvider()
        {
        }
    }
}
