/*
 * Subclasses the Syncfusion iOS zoom-pan helper unchanged; SfChartCustomRenderer configures and
 * attaches it.
 */
using Foundation;
using Syncfusion.SfChart.XForms.iOS;
using Xamarin.Forms;

namespace LotteryBox.iOS.Renderers
{
    public class CustomZoomPanBehavior : ChartZoomPanBehaviorHelper
    {
        public CustomZoomPanBehavior()
        {
        }
    }
}
