/*
 * Turns an in-app product id into the display name, the image-resource game name and the feature
 * text for that game. The constructor keeps only the product Id, so the other properties stay
 * empty until GetGameDescription has run.
 */
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.IAP;
using LotteryBox.Models;
using System;
using Xamarin.Forms;
using LotteryBox.Helpers;

namespace LotteryBox.ViewModels {
    public class GameDescriptionViewModel : ViewModelBase {
        string _GameName;
        string _FriendlyName;
        string _GameDescription;
        int _GameItemType;
        bool _NeedsPreviewButton;

        public bool NeedsPreviewButton { get => _NeedsPreviewButton; set => _NeedsPreviewButton = value; }
        public string GameName { get => _GameName; set => _GameName = value; }
        public string FriendlyName { get => _FriendlyName; set => _FriendlyName = value; }
        public string GameDescription { get => _GameDescription; set => _GameDescription = value; }
        public int GameItemType { get => _GameItemType; set => _GameItemType = value; }

        /// <summary>
        /// The Id is later compared against GameType values cast to int.
        /// </summary>
        public GameDescriptionViewModel(InAppProduct item) {
            _GameItemType = item.Id;
        }

        /// <summary>
        /// Each case sets the friendly name, game name and description. An id matching no GameType
        /// case leaves every field as it was.
        /// </summary>
        public void GetGameDescription() {
            switch (_GameItemType) {
                case (int)GameType.MegaMillions:
                _FriendlyName = Constants.cMegaMillionsName;
                _GameName = ResourceImages.MEGAMILLIONSGAMENAME;
                // Only Mega Millions and Powerball set the preview flag, and nothing here clears
                // it. Other games keep its prior value, which is false on a fresh instance unless
                // the property was assigned.
                _NeedsPreviewButton = true;
                _GameDescription = Constants.cMEGAMILLIONS_FEATURES;
                break;

                case (int)GameType.Powerball:
                _FriendlyName = Constants.cPowerballName;
                _GameName = ResourceImages.POWERBALLGAMENAME;
                _NeedsPreviewButton = true;
                _GameDescription = Constants.cPOWERBALL_FEATURES;
                break;

                case (int)GameType.Pick3:
                _FriendlyName = Constants.cPick3Name;
                _GameName = ResourceImages.PICK3GAMENAME;
                _GameDescription = Constants.cPICK3_FEATURES;
                break;

                case (int)GameType.Pick4:
                _FriendlyName = Constants.cPick4Name;
                _GameName = ResourceImages.PICK4GAMENAME;
                _GameDescription = Constants.cPICK4_FEATURES;
                 break;

                case (int)GameType.Cash5:
                _FriendlyName = Constants.cCash5Name;
                _GameName = ResourceImages.CASH5GAMENAME;
                _GameDescription = Constants.cCASH5_FEATURES;
                 break;

                case (int)GameType.Classic3:
                // Classic3 always gets the Basic3 names; only the description varies. The
                // test-cloud flag picks the combined text. Otherwise cIsBasic3InstantWin chooses
                // the searcher text over the plain one.
                if (Constants.cIsCompiledForXamarinTestCloud) {
                    _FriendlyName = Constants.cBasic3Name;
                    _GameName = ResourceImages.BASIC3GAMENAME;
                    _GameDescription = Constants.cBASIC3_FEATURES_BOTH;
                }
                else {
                   
                    if (Constants.cIsBasic3InstantWin) {
                        _FriendlyName = Constants.cBasic3Name;
                        _GameName = ResourceImages.BASIC3GAMENAME;
                        _GameDescription = Constants.cBASIC3_FEATURES_SEARCHER;
                    }
                    else {
                        _FriendlyName = Constants.cBasic3Name;
                        _GameName = ResourceImages.BASIC3GAMENAME;
                        _GameDescription = Constants.cBASIC3_FEATURES_ONLY;
                    }
                }

                break;

                case (int)GameType.SuperLotto:
                _FriendlyName = Constants.cSuperLottoName;
                _GameName = ResourceImages.SUPERLOTTOGAMENAME;
                _GameDescription = Constants.cSUPERLOTTO_FEATURES;
                break;
            }
        }
    }
}
