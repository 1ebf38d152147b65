using LotteryBox.iOS.Renderers;
using Syncfusion.SfChart.XForms.iOS.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace LotteryBox.iOS.Renderers
{
    public class SfChartCustomRenderer : SfChartRenderer
    {
        
        protected override void OnElementChanged(ElementChangedEventArgs<Syncfusion.SfChart.XForms.SfChart> e)
        {
            base.OnElementChanged(e);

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
