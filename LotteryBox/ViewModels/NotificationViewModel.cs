/*
 * A view model whose only state is an error flag, which can be set but not read through a
 * property.
 */
using Xamarin.Essentials;
using System.Runtime.CompilerServices;

namespace LotteryBox.ViewModels
{
    public class NotificationViewModel : ViewModelBase
    {
        bool _HasErrors;

        /// <summary>
        /// Write-only: the setter just stores the value in the field and raises no change
        /// notification.
        /// </summary>
        public bool HasErrors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _HasErrors = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationViewModel()
        {
        }
    }
}
