/*
 * Replaces the default SfChart renderer on iOS, attaching to the native chart a zoom-pan behaviour
 * with panning, zooming, selection zooming and double-tap zoom turned on.
 */
using LotteryBox.iOS.Renderers;
using Syncfusion.SfChart.XForms.iOS.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.SfChart.XForms.SfChart), typeof(LotteryBox.iOS.Renderers.SfChartCustomRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class SfChartCustomRenderer : SfChartRenderer
    {
        
        protected override void OnElementChanged(ElementChangedEventArgs<Syncfusion.SfChart.XForms.SfChart> e)
        {
            base.OnElementChanged(e);

            // Control is null until the base renderer creates the native chart, so the behaviour
            // is added only when one exists.
            if (Control != null)
            {
                var zoomPanBehavior = new CustomZoomPanBehavior();
                zoomPanBehavior.EnablePanning = true;
                zoomPanBehavior.EnableZooming = true;
                zoomPanBehavior.EnableSelectionZooming = true;
                zoomPanBehavior.EnableDoubleTap = true;
                Control.AddChartBehavior(zoomPanBehavior);
            }
        }
    }
}
