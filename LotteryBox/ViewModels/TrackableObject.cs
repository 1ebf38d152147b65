using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LotteryBox.ViewModels
{
    /// <summary>An object whose pages follow its changes: the base of view models and of the items they list.</summary>
    public class TrackableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The caller's member name fills propertyName. With no subscribers nothing is raised.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
