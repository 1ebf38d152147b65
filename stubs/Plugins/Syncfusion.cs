// Stand-in for Syncfusion's SfChart for Xamarin.Forms: a plain chart view that holds its series and their
// items; it draws nothing.
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    [ContentProperty("Series")]
    public class SfChart : View
    {
        public IList<ChartSeries> Series { get; } = new List<ChartSeries>();
    }

    public class ChartSeries : VisualElement
    {
        public IEnumerable ItemsSource { get; set; }
    }

    public class ColumnSeries : ChartSeries { }
}
