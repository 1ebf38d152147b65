/*
 * Backs one selectable game entry in a list. Each property setter stores its value and then calls
 * RaisePropertyChanged from ValidatableBase, and Clear resets the entry without notifying.
 */
using LotteryBox.Validation;

namespace LotteryBox.Models
{
    public class PrimaryGameItem : ValidatableBase
    {
        #region Private members

        private int _Id;

        private string _Name;

        private bool _IsSelected;

        public bool _IsPrimaryGame;

        #endregion

        #region Properties

        public int Id
        {
            get => _Id;
            set
            {
                _Id = value;
                RaisePropertyChanged();
            }
        }

        public string Name
        {
            get => _Name;
            set
            {
                _Name = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Not database driven. Set in code.
        /// </summary>
        public bool IsPrimaryGame
        {
            get => _IsPrimaryGame;
            set
            {
                _IsPrimaryGame = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Like the other setters, this one notifies even when the assigned value equals the
        /// current one.
        /// </summary>
        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                _IsSelected = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears all static properties and dynamic properties back to default
        /// </summary>
        public void Clear()
        {
            // Writes backing fields directly, so no RaisePropertyChanged call is made;
            // _IsPrimaryGame is not reset here and keeps its value.
            _Id = 0;
            _Name = string.Empty;
            _IsSelected = false;
        }

        #endregion
    }
}
