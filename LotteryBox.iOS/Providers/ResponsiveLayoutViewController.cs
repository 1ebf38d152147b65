/*
 * An empty class with only a parameterless constructor, and no base type, fields or behavior.
 */
using Foundation;
using UIKit;

namespace LotteryBox.iOS.Providers
{
    public class ResponsiveLayoutViewController
    {
        public ResponsiveLayoutViewController() 
        {
        }
    }
}
