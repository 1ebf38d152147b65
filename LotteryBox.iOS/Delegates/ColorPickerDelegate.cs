/*
 * Passes the color a user picks in a UIKit color picker to a color customization view model, as
 * either the main ball or the bonus ball color. The constructor fixes which of the two events
 * receives it. The color is raised only when the picker finishes, not on each change.
 */
using System;
using LotteryBox.ViewModels;
using UIKit;

namespace LotteryBox.iOS.Delegates{
    public class ColorPickerDelegate : UIColorPickerViewControllerDelegate{
        #region Private Variables
        CustomizeGameColorViewModel _ViewModel;
        /// <summary>
        /// True sends the color to the main ball event and false to the bonus ball event; it cannot
        /// change after construction.
        /// </summary>
        bool _IsUpdateMainBallColor;
        #endregion
        #region Constructors

        public ColorPickerDelegate(CustomizeGameColorViewModel vm,bool isUpdateMainBallColor){
            _ViewModel = vm;
            _IsUpdateMainBallColor = isUpdateMainBallColor;
            
                                  
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Passes the picker's SelectedColor as the sender with empty event args; the
        /// null-conditional skips the call when the view model is null.
        /// </summary>
        public override void DidFinish(UIColorPickerViewController viewController)
        {
            
            if (_IsUpdateMainBallColor)
            {
                _ViewModel?.UpdateMainBallColorEvent.Invoke(viewController.SelectedColor, EventArgs.Empty);
            }
            else{
                _ViewModel?.UpdateBonusBallColorEvent.Invoke(viewController.SelectedColor, EventArgs.Empty);                
            }

        }

        /// <summary>
        /// Left empty so intermediate picks in the picker are not raised.
        /// </summary>
        public override void DidSelectColor(UIColorPickerViewController viewController)
        {
        }

        #endregion
    }

}
