// Stand-in for Syncfusion's SfChart iOS renderer and its zoom and pan behavior: plain, they draw nothing.
using System.Collections.Generic;
using Xamarin.Forms.Platform.iOS;

namespace Syncfusion.SfChart.XForms.iOS
{
    public class ChartZoomPanBehaviorHelper
    {
        public bool EnablePanning { get; set; }
        public bool EnableZooming { get; set; }
        public bool EnableSelectionZooming { get; set; }
        public bool EnableDoubleTap { get; set; }
    }

    public class SFChart : UIKit.UIView
    {
        public IList<ChartZoomPanBehaviorHelper> Behaviors { get; } = new List<ChartZoomPanBehaviorHelper>();
        /// <summary>
        /// Only records the behavior; the real chart also applies it to touch handling.
        /// </summary>
        public void AddChartBehavior(ChartZoomPanBehaviorHelper behavior) => Behaviors.Add(behavior);
    }
}

namespace Syncfusion.SfChart.XForms.iOS.Renderers
{
    public class SfChartRenderer : ViewRenderer<Syncfusion.SfChart.XForms.SfChart, Syncfusion.SfChart.XForms.iOS.SFChart> { }
}
