/*
 * Describes one settings category: name, type, spin sound volume type, colour, flags and the view
 * models it lists. It implements INotifyPropertyChanged, but every property is an auto-property,
 * so change events come only from explicit OnPropertyChanged calls.
 */
using LotteryBox.Enums;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LotteryBox.Models.Settings
{
    public class SettingsCategory : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _IsFiltered, _IsEnabled;

        public string Name { set; get; }

        public SettingsType ItemType { set; get; }

        public SpinSoundVolumeType SpinSoundVolumeType { set; get; }

        public int Id { set; get; }

        public string Color { set; get; }

        /// <summary>
        /// IsFiltered and IsEnabled keep their own storage, apart from _IsFiltered and _IsEnabled.
        /// </summary>
        public bool IsFiltered { set; get; }

        public bool IsEnabled { set; get; }

        /// <summary>The view models the category lists</summary>
        public System.Collections.Generic.List<LotteryBox.Architecture.IViewModelBase> Items { set; get; }
    }
}
