/*
 * Starts the app host and checks that each ExportRenderer attribute in the iOS assembly maps its
 * handler type to its renderer in the Registrar, including the tab bar, the share list and the
 * chart. It then drives the dialog service through the text device, where an alert appears on
 * screen and the test answers it.
 */
using System.Reflection;
using LotteryBox.IContracts;
using LotteryBox.iOS.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace LotteryBox.Tests
{
    public class IosLookTests
    {
        [Fact]
        public void TheStartRegistersEveryExportedRendererAndTheDialogServiceTakesTheAnswer()
        {
            var device = AppHost.Start(out _);
            foreach (var export in typeof(LotteryBox.iOS.AppDelegate).Assembly.GetCustomAttributes<ExportRendererAttribute>())
                Assert.Equal(export.Target, Registrar.GetHandlerType(export.Handler));
            Assert.Equal(typeof(TabBarRenderer), Registrar.GetHandlerType(Application.Current.MainPage.GetType()));
            Assert.Equal(typeof(ShareGameResultListViewRenderer), Registrar.GetHandlerType(typeof(LotteryBox.Controls.ShareGameResultListView)));
            Assert.Equal(typeof(SfChartCustomRenderer), Registrar.GetHandlerType(typeof(Syncfusion.SfChart.XForms.SfChart)));

            var dialogs = DependencyService.Get<IDialogService>();
            bool? ok = null;
            dialogs.ShowAlert("Delete Pool", "Are you sure?", "Yes", "No", answer => ok = answer);
            Assert.Contains("ALERT Delete Pool: Are you sure? [Yes] [No]", device.Do("show"));
            device.Do("answer No");
            Assert.False(ok);

            string name = null;
            // This overload is given the default text "Office" and shows OK and Cancel buttons.
            // Answering OK passes true and the text to the callback, so name becomes "Office", and
            // no alert is left on screen afterwards.
            dialogs.ShowAlert("Rename", "The pool's name", "Office", (answer, text) => name = answer ? text : "cancelled");
            Assert.Contains("ALERT Rename: The pool's name [OK] [Cancel]", device.Do("show"));
            Assert.DoesNotContain("ALERT", device.Do("answer OK"));
            Assert.Equal("Office", name);
        }
    }
}
