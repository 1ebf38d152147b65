/*
 * Loads today's exclusive feature from the shared store, then shows a reward or an already-shared
 * message if the clipboard already holds the feature's display value. The constructor starts
 * CallDatabase without awaiting it, so the properties fill in after the page is built, and each
 * setter calls onPropertyChanged for the bound view. CallDatabase maps the stored feature into
 * FeatureItem before it reads the clipboard. DoCopyAndReward depends on that order because it
 * reads FeatureItem.
 */
using LotteryBox.Data;
using LotteryBox.DataServices;
using LotteryBox.Helpers;
using LotteryBox.Helpers.Localization;
using LotteryBox.IContracts;
using LotteryBox.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class ExclusiveCodePageViewModel : ViewModelBase
    {
        FeatureItem _FeatureItem;

        string _StatusMessage;
        bool _CanShowMessage;
        string _CompletionImageSource;

        public FeatureItem FeatureItem
        {
            get
            {
                return _FeatureItem;
            }

            set
            {
                _FeatureItem = value;
                onPropertyChanged();
            }
        }

        public string StatusMessage
        {
            get
            {
                return _StatusMessage;
            }

            set
            {
                _StatusMessage = value;
                onPropertyChanged();
            }
        }

        public string CompletionImageSource
        {
            get
            {
                return _CompletionImageSource;
            }

            set
            {
                _CompletionImageSource = value;
                onPropertyChanged();
            }
        }

        public bool CanShowMessage
        {
            get
            {
                return _CanShowMessage;
            }

            set
            {
                _CanShowMessage = value;
                onPropertyChanged();
            }
        }

        public ExclusiveCodePageViewModel()
        {
            // This is fire-and-forget: the constructor returns before the store responds, and
            // failures inside the try block are only logged.
            CallDatabase();
        }
        private async void CallDatabase()
        {
            PlatformStore _cStore = await AzureFileStore.GetInstance();
            try
            {
                Data.Models.ExclusiveFeature feature = await _cStore.GetTodaysFeature();

                // Tips becomes Title and DisplayIdentifier becomes Value, which is the text
                // compared with the clipboard below.
                FeatureItem = new FeatureItem { Date = feature.Attime, FeatureID = feature.ID, Lottery = feature.Data, Mechanism = feature.Mechanism, Title = feature.Tips, Value = feature.DisplayIdentifier, UniqueID = feature.UniqueID };

                string currentClipboardText = await Clipboard.GetTextAsync();

                // This is an exact, case-sensitive string match. Null or different clipboard text
                // leaves the message hidden.
                if (currentClipboardText == FeatureItem.Value)
                {
                    await DoCopyAndReward();
                }
            }
            catch (Exception ex)
            {
                // Errors from the fetch, the mapping, the clipboard read or the reward step end
                // here. The properties keep whatever was set before the failure.
                AppHelpers.WriteLog($"ExclusiveCodePageViewModel.CallDatabase({ex}) - Could no access database");
            }
        }

        #region Execute Copy and Reward Method

        private async Task DoCopyAndReward()
        {
            PlatformStore _cStore = await AzureFileStore.GetInstance();
            // The store decides by FeatureID whether this code counts as already shared. The two
            // branches differ only in image, message and log text.
            if (!await _cStore.HasExclusiveCodeBeenSharedBefore(FeatureItem.FeatureID))
            {
                await Clipboard.SetTextAsync(FeatureItem.Value);

                CompletionImageSource = "celebration.png";
                StatusMessage = StringLiterals.exCodeDoCopyAndReward;
                CanShowMessage = true;
                AppHelpers.WriteLog($"Called ExclusiveCodePageViewModel.DoCopyAndReward");
                // The method completes three seconds after the message is shown. Nothing here
                // hides the message again.
                await Task.Delay(TimeSpan.FromSeconds(3));
            }
            else
            {
                CompletionImageSource = "conffette.png";
                StatusMessage = StringLiterals.exCodeDoCopyAndRewardAlreadySharedBefore;
                CanShowMessage = true;
                AppHelpers.WriteLog($"Called ExclusiveCodePageViewModel.DoCopyAndReward AlreadyShared");
                await Task.Delay(TimeSpan.FromSeconds(3));
            }
        }
        #endregion
    }
}
