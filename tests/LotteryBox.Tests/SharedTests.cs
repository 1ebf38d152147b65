using System.Collections.Generic;
using System.Threading.Tasks;
using LotteryBox.Helpers;
using LotteryBox.ViewModels;
using Xunit;

namespace LotteryBox.Tests
{
    public class SharedTests
    {
        class CountViewModel : ViewModelBase
        {
            int _Count;
            public int Count { get => _Count; set => SetProperty(ref _Count, value); }
        }

        [Fact]
        public void SetPropertyRaisesChangeOnlyWhenTheValueChanges()
        {
            var viewModel = new CountViewModel();
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            viewModel.Count = 0;
            viewModel.Count = 2;
            viewModel.Count = 2;
            viewModel.IsBusy = true;
            viewModel.IsBusy = true;

            Assert.Equal(new[] { "Count", "IsBusy" }, changed);
            Assert.Equal(2, viewModel.Count);
        }

        [Fact]
        public void AToastFromABackgroundThreadShowsOnTheVisiblePage()
        {
            var device = AppHost.Start(out _);

            Task.Run(() => LotteryHelper.ShowToast("Unable to load game information", ToastLength.Long)).Wait();

            Assert.Contains("Unable to load game information [OK]", device.Do("show"));
            Assert.DoesNotContain("ALERT", device.Do("answer OK"));
        }
    }
}
