/*
 * Models one lottery line or past draw as bindable data: ball numbers held as strings, flags for
 * which balls a game uses, bet-bucket button state, and jackpot, race and results-feed fields. The
 * notifying properties store a value and then call RaisePropertyChanged from ValidatableBase,
 * while the later plain auto-properties notify nobody. Validate first stores the given GameRule in
 * a shared field and then picks a private validator by this item's GameType. That validator walks
 * the ball fields in a fixed order, reads bounds from the stored rule and makes one AddError call
 * per ball. The Clear methods reset backing fields directly, without notifications.
 */
using System;
using LotteryBox.Validation;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    /// <summary>
    /// ValidatableBase supplies the RaisePropertyChanged and AddError calls used below and declares
    /// the Validate(GameRule) this class overrides.
    /// </summary>
    public class HistoryItem : ValidatableBase
    {
        #region Private members

        private int _Id;
        /// <summary>
        /// Ball values are stored as text, exactly as entered, so every numeric check must parse
        /// them first; null and empty both count as not entered.
        /// </summary>
        private string _BallNumber1;
        private string _BallNumber2;
        private string _BallNumber3;
        private string _BallNumber4;
        private string _BallNumber5;
        private string _BallNumber6;
        private string _MegaBallNumber;
        private string _MegaBallNumber2;
        private string _BonusBall; //Used for games that have a bonus ball such as file in to win. Used in the Bonus Ball view.
        private string _PowerPlayNumber;
        private int _GameType;
        private bool _IsInBetBucket;
        private bool _IsJackpotHit;
        private bool _Is5NumbersHit;
        private string _FavoriteItemBackground;
        private bool _IsPlaceInBetBucketButtonEnabled;
        private string _PlaceInBetBucketButtonLabel;
        private string _TicketDate;

        private bool _HasMegaBall1;

        private bool _HasMegaBall2;

        private bool _HasBallNumber6;

        private bool _HasBallNumber5;

        private bool _HasPowerplay;
        private bool _HasBonusBall;
        private DateTime _DrawDate;
        private string _JackpotAmount;
        private string _JackpotCaption;
        private string _RaceTime;
        private string _Horse1Name;
        private string _Horse2Name;
        private string _Horse3Name;

        /// <summary>
        /// The rule the validators read bounds and names from; both Validate and the GameRule
        /// property write it, and a validator run while it is null throws NullReferenceException as
        /// soon as a check dereferences it.
        /// </summary>
        private GameRule gameRule;

        #endregion

        #region Properties

        /// <summary>
        /// Like every notifying property in this class, the setter stores the value and calls
        /// RaisePropertyChanged with no equality check, so assigning the same value still notifies.
        /// </summary>
        public int Id
        {
            get => _Id;
            set
            {
                _Id = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// DrawDate holds default(DateTime) until assigned, and Clear leaves it unchanged.
        /// </summary>
        public DateTime DrawDate
        {
            get => _DrawDate;
            set
            {
                _DrawDate = value;
                RaisePropertyChanged();
            }
        }

        public Color SymbolForeground
        {
            get => Color.FromHex("#ece520");
            set
            {
            }
        }

        /// <summary>
        /// Set from outside this class; neither Clear nor Validate touches this flag or
        /// Is5NumbersHit.
        /// </summary>
        public bool IsJackpotHit
        {
            get => _IsJackpotHit;
            set
            {
                _IsJackpotHit = value;
                RaisePropertyChanged();
            }
        }

        public bool Is5NumbersHit
        {
            get => _Is5NumbersHit;
            set
            {
                _Is5NumbersHit = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// First main ball as entered; every validator requires it, and Ball1Number and
        /// CombinationNumber read it through this property.
        /// </summary>
        public string BallNumber1
        {
            get => _BallNumber1;
            set
            {
                _BallNumber1 = value;
                RaisePropertyChanged();
            }
        }

        public string BallNumber2
        {
            get => _BallNumber2;
            set
            {
                _BallNumber2 = value;
                RaisePropertyChanged();
            }
        }

        public string BallNumber3
        {
            get => _BallNumber3;
            set
            {
                _BallNumber3 = value;
                RaisePropertyChanged();
            }
        }

        public string BallNumber4
        {
            get => _BallNumber4;
            set
            {
                _BallNumber4 = value;
                RaisePropertyChanged();
            }
        }

        public string BallNumber5
        {
            get => _BallNumber5;
            set
            {
                _BallNumber5 = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Only ValidateLotto (GameType 2) requires a sixth main ball; the other three validators
        /// never read it.
        /// </summary>
        public string BallNumber6
        {
            get => _BallNumber6;
            set
            {
                _BallNumber6 = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The extra ball checked by the GameType 0, 1 and 3 validators against
        /// MainBallMin..PowerballBallMax; the MegaBall alias reads and writes through this
        /// property.
        /// </summary>
        public string MegaBallNumber
        {
            get => _MegaBallNumber;
            set
            {
                _MegaBallNumber = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// No validator reads this second extra ball; Clear and ClearMegaBalls reset it to empty.
        /// </summary>
        public string MegaBallNumber2
        {
            get => _MegaBallNumber2;
            set
            {
                _MegaBallNumber2 = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Checked only by ValidateLotto, and against the main-ball range MainBallMin..MainBallMax
        /// rather than PowerballBallMax.
        /// </summary>
        public string BonusBall
        {
            get => _BonusBall;
            set
            {
                _BonusBall = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Required by GameType 0 and 1 only, with the same two-character limit and
        /// MainBallMin..PowerballBallMax range as the extra ball; the separate PowerBall property
        /// further down is not linked to it.
        /// </summary>
        public string PowerPlayNumber
        {
            get => _PowerPlayNumber;
            set
            {
                _PowerPlayNumber = value;
                RaisePropertyChanged();
            }
        }

        public string JackpotAmount
        {
            get => _JackpotAmount;
            set
            {
                _JackpotAmount = value;
                RaisePropertyChanged();
            }
        }

        public string JackpotCaption
        {
            get => _JackpotCaption;
            set
            {
                _JackpotCaption = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Chooses the validator that Validate runs (0, 1, 2 or 3); this is the item's own value,
        /// not the GameType of the rule passed to Validate, and Clear sets it back to 0, which
        /// selects the five-plus-one check.
        /// </summary>
        public int GameType
        {
            get => _GameType;
            set
            {
                _GameType = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Kept as display text rather than a DateTime; nothing in this class parses it.
        /// </summary>
        public string TicketDate
        {
            get => _TicketDate;
            set
            {
                _TicketDate = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// These colours are plain auto-properties, so unlike the fields above they raise no change
        /// notification, and Clear doesn't reset them.
        /// </summary>
        public Color MegaBallColor { get; set; }

        public Color MainBallColor { get; set; }

        public Color MegaBallColor2 { get; set; }

        public Color MegaBallColor1 { get; set; }

        /// <summary>
        /// IsInBetBucket, FavoriteItemBackground and the two bet-bucket button properties below are
        /// reset by Clear to false, empty, false and empty.
        /// </summary>
        public bool IsInBetBucket
        {
            get => _IsInBetBucket;
            set
            {
                _IsInBetBucket = value;
                RaisePropertyChanged();
            }
        }

        public string FavoriteItemBackground
        {
            get => _FavoriteItemBackground;
            set
            {
                _FavoriteItemBackground = value;
                RaisePropertyChanged();
            }
        }

        public bool IsPlaceInBetBucketButtonEnabled
        {
            get => _IsPlaceInBetBucketButtonEnabled;
            set
            {
                _IsPlaceInBetBucketButtonEnabled = value;
                RaisePropertyChanged();
            }
        }

        public string PlaceInBetBucketButtonLabel
        {
            get => _PlaceInBetBucketButtonLabel;
            set
            {
                _PlaceInBetBucketButtonLabel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// None of the Has flags is read by Validate: which fields are required depends only on
        /// GameType, and Clear leaves the flags as they are.
        /// </summary>
        public bool HasMegaBall1
        {
            get => _HasMegaBall1;
            set
            {
                _HasMegaBall1 = value;
                RaisePropertyChanged();
            }
        }

        public bool HasMegaBall2
        {
            get => _HasMegaBall2;
            set
            {
                _HasMegaBall2 = value;
                RaisePropertyChanged();
            }
        }

        public bool HasBallNumber6
        {
            get => _HasBallNumber6;
            set
            {
                _HasBallNumber6 = value;
                RaisePropertyChanged();
            }
        }

        public bool HasBallNumber5
        {
            get => _HasBallNumber5;
            set
            {
                _HasBallNumber5 = value;
                RaisePropertyChanged();
            }
        }

        public bool HasPowerplay
        {
            get => _HasPowerplay;
            set
            {
                _HasPowerplay = value;
                RaisePropertyChanged();
            }
        }

        public bool HasBonusBall
        {
            get => _HasBonusBall;
            set
            {
                _HasBonusBall = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Race time and the three horse names are display text that Clear leaves untouched.
        /// </summary>
        public string RaceTime
        {
            get => _RaceTime;
            set
            {
                _RaceTime = value;
                RaisePropertyChanged();
            }
        }

        public string Horse1Name
        {
            get => _Horse1Name;
            set
            {
                _Horse1Name = value;
                RaisePropertyChanged();
            }
        }

        public string Horse2Name
        {
            get => _Horse2Name;
            set
            {
                _Horse2Name = value;
                RaisePropertyChanged();
            }
        }

        public string Horse3Name
        {
            get => _Horse3Name;
            set
            {
                _Horse3Name = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Assigning here notifies listeners; Validate writes the same field directly and so
        /// replaces the rule without a GameRule notification.
        /// </summary>
        public GameRule GameRule
        {
            get => gameRule;
            set
            {
                gameRule = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets entry and bet-bucket state by writing backing fields, so no RaisePropertyChanged
        /// is called and bound views get no change event. DrawDate, the hit and Has flags, jackpot,
        /// race fields and the stored rule keep their values. Strings become empty rather than
        /// null, which the validators still treat as not entered.
        /// </summary>
        public void Clear()
        {
            _Id = 0;
            _BallNumber1 = string.Empty;
            _BallNumber2 = string.Empty;
            _BallNumber3 = string.Empty;
            _BallNumber4 = string.Empty;
            _BallNumber5 = string.Empty;
            _BallNumber6 = string.Empty;
            _MegaBallNumber = string.Empty;
            _MegaBallNumber2 = string.Empty;
            _BonusBall = string.Empty;
            _PowerPlayNumber = string.Empty;
            _GameType = 0;
            _IsInBetBucket = false;
            _FavoriteItemBackground = string.Empty;
            _IsPlaceInBetBucketButtonEnabled = false;
            _PlaceInBetBucketButtonLabel = string.Empty;
        }

        /// <summary>
        /// Empties all six main balls, BallNumber6 included, through the fields, without
        /// notifications and without touching extra, bonus or powerplay values.
        /// </summary>
        public void ClearMainBalls()
        {
            _BallNumber1 = string.Empty;
            _BallNumber2 = string.Empty;
            _BallNumber3 = string.Empty;
            _BallNumber4 = string.Empty;
            _BallNumber5 = string.Empty;
            _BallNumber6 = string.Empty;
        }

        /// <summary>
        /// Empties both extra balls only; BonusBall and PowerPlayNumber keep their values, and no
        /// notification is raised.
        /// </summary>
        public void ClearMegaBalls()
        {
            _MegaBallNumber = string.Empty;
            _MegaBallNumber2 = string.Empty;
        }

        /// <summary>
        /// The rule is stored before dispatching because the private validators take no parameters
        /// and read their bounds and names from the field; validating with one rule and then
        /// another replaces the first.
        /// </summary>
        public override void Validate(GameRule gameRule)
        {
            this.gameRule = gameRule;

            // The switch is on this item's GameType: 0 checks five balls, the extra ball and
            // powerplay; 1 checks four balls, the extra ball and powerplay; 2 checks six balls and
            // the bonus ball; 3 checks five balls and the extra ball. Any other value runs no
            // check and makes no AddError call, though the rule is still stored.
            switch (GameType)
            {
                case 0: //5+1
                    Validate5PlusOne();
                    break;

                case 1: //4+1
                    Validate4PlusOne();
                    break;

                case 2: //Lotto
                    ValidateLotto();
                    break;

                case 3: //Fantasy 5
                    ValidateFantasy5();
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks the five-plus-one entry: indexes 1 to 5 map to BallNumber1 to BallNumber5, 6 to
        /// the extra ball and 7 to powerplay, giving seven AddError calls per run.
        /// </summary>
        private void Validate5PlusOne()
        {
            for (int index = 1; index < 8; index++)
            {
                // Reset for each index, so a message never carries over from the previous ball.
                var currentError = string.Empty;

                // Each break inside an if leaves the switch, so for one ball only the first
                // failing check is reported and the later checks are skipped.
                switch (index)
                {
                    case 1:
                        // Null or empty is reported as required before any rule value is read, so
                        // an empty main ball never touches gameRule.
                        if (String.IsNullOrEmpty(BallNumber1))
                        {
                            currentError = "Ball 1 is required";
                            break;
                        }

                        // This test compares the number of characters with the rule's ball bounds,
                        // and a two-character entry always passes it; e.g. with MainBallMin 1 and
                        // MainBallMax 39, "390" has three characters, 3 ≤ 39, so it passes here
                        // and is rejected only by the value check below.
                        if (BallNumber1.Length < gameRule.MainBallMin || (BallNumber1.Length > gameRule.MainBallMax && BallNumber1.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 1 is invalid";
                            break;
                        }

                        // int.TryParse with default styles accepts surrounding spaces and a
                        // leading sign, so " 7" and "+7" parse as 7; the value must then lie
                        // within MainBallMin..MainBallMax inclusive, e.g. "07" passes as 7 while
                        // "40" fails when MainBallMax is 39.
                        if (!int.TryParse(BallNumber1, out int ball1) || ball1 < gameRule.MainBallMin || ball1 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 1 is invalid";
                            break;
                        }

                        break;

                    case 2:
                        if (String.IsNullOrEmpty(BallNumber2))
                        {
                            currentError = "Ball 2 is required";
                            break;
                        }

                        if (BallNumber2.Length < gameRule.MainBallMin || (BallNumber2.Length > gameRule.MainBallMax && BallNumber2.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 2 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber2, out int ball2) || ball2 < gameRule.MainBallMin || ball2 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 2 is invalid";
                            break;
                        }

                        break;

                    case 3:
                        if (String.IsNullOrEmpty(BallNumber3))
                        {
                            currentError = "Ball 3 is required";
                            break;
                        }

                        if (BallNumber3.Length < gameRule.MainBallMin || (BallNumber3.Length > gameRule.MainBallMax && BallNumber3.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 3 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber3, out int ball3) || ball3 < gameRule.MainBallMin || ball3 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 3 is invalid";
                            break;
                        }

                        break;

                    case 4:
                        if (String.IsNullOrEmpty(BallNumber4))
                        {
                            currentError = "Ball 4 is required";
                            break;
                        }

                        if (BallNumber4.Length < gameRule.MainBallMin || (BallNumber4.Length > gameRule.MainBallMax && BallNumber4.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 4 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber4, out int ball4) || ball4 < gameRule.MainBallMin || ball4 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 4 is invalid";
                            break;
                        }

                        break;

                    case 5:
                        if (String.IsNullOrEmpty(BallNumber5))
                        {
                            currentError = "Ball 5 is required";
                            break;
                        }

                        if (BallNumber5.Length < gameRule.MainBallMin || (BallNumber5.Length > gameRule.MainBallMax && BallNumber5.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 5 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber5, out int ball5) || ball5 < gameRule.MainBallMin || ball5 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 5 is invalid";
                            break;
                        }

                        break;

                    // The extra ball's messages use the rule's MegaBallName, so the stored rule is
                    // read even for the required message and must not be null here.
                    case 6: //MEGA Ball

                        if (String.IsNullOrEmpty(MegaBallNumber))
                        {
                            currentError = $"{gameRule.MegaBallName} number is required";
                            break;
                        }

                        // More than two characters is rejected even when the value would be in
                        // range, so "007" fails here although it parses to 7.
                        if (MegaBallNumber.Length < gameRule.MainBallMin || MegaBallNumber.Length > 2)
                        {
                            currentError = $"{gameRule.MegaBallName} number is invalid";
                            break;
                        }

                        // The extra ball is bounded below by MainBallMin and above by
                        // PowerballBallMax, so e.g. MainBallMin 1 and PowerballBallMax 25 admit 1
                        // to 25.
                        if (!int.TryParse(MegaBallNumber, out int mega) || mega < gameRule.MainBallMin || mega > gameRule.PowerballBallMax)
                        {
                            currentError = $"{gameRule.MegaBallName} number is invalid";
                            break;
                        }

                        break;

                    case 7: //POWERPLAY

                        // Powerplay follows the same three steps as the extra ball: presence, at
                        // most two characters, then MainBallMin..PowerballBallMax.
                        if (String.IsNullOrEmpty(PowerPlayNumber))
                        {
                            currentError = "Powerplay number is required";
                            break;
                        }

                        if (PowerPlayNumber.Length < gameRule.MainBallMin || PowerPlayNumber.Length > 2)
                        {
                            currentError = "Powerplay number is invalid";
                            break;
                        }

                        if (!int.TryParse(PowerPlayNumber, out int powerPlay) || powerPlay < gameRule.MainBallMin || powerPlay > gameRule.PowerballBallMax)
                        {
                            currentError = "Powerplay number is invalid";
                            break;
                        }

                        break;
                }

                // currentError stays empty when the ball passed every check; every message set
                // above contains text, so Trim changes nothing for them.
                if (!String.IsNullOrEmpty(currentError.Trim()))
                {
                    this.AddError(currentError);
                }
                else
                {
                    // A passing ball still makes an AddError call, with null, so each run makes
                    // exactly one call per index, in index order.
                    this.AddError(null);
                }
            }
        }

        /// <summary>
        /// Same steps as Validate5PlusOne for four main balls: index 5 is the extra ball and 6 is
        /// powerplay, so six AddError calls per run; BallNumber5 and BallNumber6 are not read.
        /// </summary>
        private void Validate4PlusOne()
        {
            for (int index = 1; index < 7; index++)
            {
                var currentError = string.Empty;

                switch (index)
                {
                    case 1:
                        if (String.IsNullOrEmpty(BallNumber1))
                        {
                            currentError = "Ball 1 is required";
                            break;
                        }

                        if (BallNumber1.Length < gameRule.MainBallMin || (BallNumber1.Length > gameRule.MainBallMax && BallNumber1.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 1 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber1, out int ball1) || ball1 < gameRule.MainBallMin || ball1 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 1 is invalid";
                            break;
                        }

                        break;

                    case 2:
                        if (String.IsNullOrEmpty(BallNumber2))
                        {
                            currentError = "Ball 2 is required";
                            break;
                        }

                        if (BallNumber2.Length < gameRule.MainBallMin || (BallNumber2.Length > gameRule.MainBallMax && BallNumber2.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 2 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber2, out int ball2) || ball2 < gameRule.MainBallMin || ball2 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 2 is invalid";
                            break;
                        }

                        break;

                    case 3:
                        if (String.IsNullOrEmpty(BallNumber3))
                        {
                            currentError = "Ball 3 is required";
                            break;
                        }

                        if (BallNumber3.Length < gameRule.MainBallMin || (BallNumber3.Length > gameRule.MainBallMax && BallNumber3.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 3 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber3, out int ball3) || ball3 < gameRule.MainBallMin || ball3 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 3 is invalid";
                            break;
                        }

                        break;

                    case 4:
                        if (String.IsNullOrEmpty(BallNumber4))
                        {
                            currentError = "Ball 4 is required";
                            break;
                        }

                        if (BallNumber4.Length < gameRule.MainBallMin || (BallNumber4.Length > gameRule.MainBallMax && BallNumber4.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 4 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber4, out int ball4) || ball4 < gameRule.MainBallMin || ball4 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 4 is invalid";
                            break;
                        }

                        break;

                    // Here the extra ball sits at index 5, so its AddError call comes fifth, right
                    // after the fourth main ball.
                    case 5: //MEGA Ball
                        if (String.IsNullOrEmpty(MegaBallNumber))
                        {
                            currentError = $"{gameRule.MegaBallName} number is required";
                            break;
                        }

                        if (MegaBallNumber.Length < gameRule.MainBallMin || MegaBallNumber.Length > 2)
                        {
                            currentError = $"{gameRule.MegaBallName} number is invalid";
                            break;
                        }

                        if (!int.TryParse(MegaBallNumber, out int mega) || mega < gameRule.MainBallMin || mega > gameRule.PowerballBallMax)
                        {
                            currentError = $"{gameRule.MegaBallName} number is invalid";
                            break;
                        }

                        break;

                    case 6: //POWERPLAY
                        if (String.IsNullOrEmpty(PowerPlayNumber))
                        {
                            currentError = "Powerplay number is required";
                            break;
                        }

                        if (PowerPlayNumber.Length < gameRule.MainBallMin || PowerPlayNumber.Length > 2)
                        {
                            currentError = "Powerplay number is invalid";
                            break;
                        }

                        if (!int.TryParse(PowerPlayNumber, out int powerPlay) || powerPlay < gameRule.MainBallMin || powerPlay > gameRule.PowerballBallMax)
                        {
                            currentError = "Powerplay number is invalid";
                            break;
                        }

                        break;
                }

                if (!String.IsNullOrEmpty(currentError.Trim()))
                {
                    this.AddError(currentError);
                }
                else
                {
                    this.AddError(null);
                }
            }
        }

        /// <summary>
        /// Checks six main balls and the bonus ball, seven AddError calls per run; neither extra
        /// ball nor powerplay is read.
        /// </summary>
        private void ValidateLotto()
        {
            for (int index = 1; index < 8; index++)
            {
                var currentError = string.Empty;

                switch (index)
                {
                    case 1:
                        if (String.IsNullOrEmpty(BallNumber1))
                        {
                            currentError = "Ball 1 is required";
                            break;
                        }

                        if (BallNumber1.Length < gameRule.MainBallMin || (BallNumber1.Length > gameRule.MainBallMax && BallNumber1.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 1 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber1, out int ball1) || ball1 < gameRule.MainBallMin || ball1 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 1 is invalid";
                            break;
                        }

                        break;

                    case 2:
                        if (String.IsNullOrEmpty(BallNumber2))
                        {
                            currentError = "Ball 2 is required";
                            break;
                        }

                        if (BallNumber2.Length < gameRule.MainBallMin || (BallNumber2.Length > gameRule.MainBallMax && BallNumber2.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 2 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber2, out int ball2) || ball2 < gameRule.MainBallMin || ball2 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 2 is invalid";
                            break;
                        }

                        break;

                    case 3:
                        if (String.IsNullOrEmpty(BallNumber3))
                        {
                            currentError = "Ball 3 is required";
                            break;
                        }

                        if (BallNumber3.Length < gameRule.MainBallMin || (BallNumber3.Length > gameRule.MainBallMax && BallNumber3.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 3 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber3, out int ball3) || ball3 < gameRule.MainBallMin || ball3 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 3 is invalid";
                            break;
                        }

                        break;

                    case 4:
                        if (String.IsNullOrEmpty(BallNumber4))
                        {
                            currentError = "Ball 4 is required";
                            break;
                        }

                        if (BallNumber4.Length < gameRule.MainBallMin || (BallNumber4.Length > gameRule.MainBallMax && BallNumber4.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 4 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber4, out int ball4) || ball4 < gameRule.MainBallMin || ball4 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 4 is invalid";
                            break;
                        }

                        break;

                    case 5:
                        if (String.IsNullOrEmpty(BallNumber5))
                        {
                            currentError = "Ball 5 is required";
                            break;
                        }

                        if (BallNumber5.Length < gameRule.MainBallMin || (BallNumber5.Length > gameRule.MainBallMax && BallNumber5.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 5 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber5, out int ball5) || ball5 < gameRule.MainBallMin || ball5 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 5 is invalid";
                            break;
                        }

                        break;

                    // The sixth ball uses the same presence, length and MainBallMin..MainBallMax
                    // checks as the first five.
                    case 6:
                        if (String.IsNullOrEmpty(BallNumber6))
                        {
                            currentError = "Ball 6 is required";
                            break;
                        }

                        if (BallNumber6.Length < gameRule.MainBallMin || (BallNumber6.Length > gameRule.MainBallMax && BallNumber6.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 6 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber6, out int ball6) || ball6 < gameRule.MainBallMin || ball6 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 6 is invalid";
                            break;
                        }

                        break;

                    case 7: //BONUS
                        if (String.IsNullOrEmpty(BonusBall))
                        {
                            currentError = "Bonus Ball is required";
                            break;
                        }

                        // The bonus ball allows at most two characters, like the extra ball.
                        if (BonusBall.Length < gameRule.MainBallMin || BonusBall.Length > 2)
                        {
                            currentError = "Bonus Ball is invalid";
                            break;
                        }

                        // Unlike the extra ball, the bonus ball is bounded by the main-ball range,
                        // so with MainBallMax 49 a bonus of 49 passes regardless of
                        // PowerballBallMax.
                        if (!int.TryParse(BonusBall, out int bonus) || bonus < gameRule.MainBallMin || bonus > gameRule.MainBallMax)
                        {
                            currentError = "Bonus Ball is invalid";
                            break;
                        }

                        break;
                }

                if (!String.IsNullOrEmpty(currentError.Trim()))
                {
                    this.AddError(currentError);
                }
                else
                {
                    this.AddError(null);
                }
            }
        }

        /// <summary>
        /// Checks five main balls and the extra ball, six AddError calls per run; powerplay is not
        /// read, and the extra ball's length limit comes from CustomRangeInterval instead of a
        /// fixed two.
        /// </summary>
        private void ValidateFantasy5()
        {
            for (int index = 1; index < 7; index++)
            {
                var currentError = string.Empty;

                switch (index)
                {
                    case 1:
                        if (String.IsNullOrEmpty(BallNumber1))
                        {
                            currentError = "Ball 1 is required";
                            break;
                        }

                        if (BallNumber1.Length < gameRule.MainBallMin || (BallNumber1.Length > gameRule.MainBallMax && BallNumber1.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 1 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber1, out int ball1) || ball1 < gameRule.MainBallMin || ball1 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 1 is invalid";
                            break;
                        }

                        break;

                    case 2:
                        if (String.IsNullOrEmpty(BallNumber2))
                        {
                            currentError = "Ball 2 is required";
                            break;
                        }

                        if (BallNumber2.Length < gameRule.MainBallMin || (BallNumber2.Length > gameRule.MainBallMax && BallNumber2.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 2 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber2, out int ball2) || ball2 < gameRule.MainBallMin || ball2 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 2 is invalid";
                            break;
                        }

                        break;

                    case 3:
                        if (String.IsNullOrEmpty(BallNumber3))
                        {
                            currentError = "Ball 3 is required";
                            break;
                        }

                        if (BallNumber3.Length < gameRule.MainBallMin || (BallNumber3.Length > gameRule.MainBallMax && BallNumber3.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 3 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber3, out int ball3) || ball3 < gameRule.MainBallMin || ball3 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 3 is invalid";
                            break;
                        }

                        break;

                    case 4:
                        if (String.IsNullOrEmpty(BallNumber4))
                        {
                            currentError = "Ball 4 is required";
                            break;
                        }

                        if (BallNumber4.Length < gameRule.MainBallMin || (BallNumber4.Length > gameRule.MainBallMax && BallNumber4.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 4 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber4, out int ball4) || ball4 < gameRule.MainBallMin || ball4 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 4 is invalid";
                            break;
                        }

                        break;

                    case 5:
                        if (String.IsNullOrEmpty(BallNumber5))
                        {
                            currentError = "Ball 5 is required";
                            break;
                        }

                        if (BallNumber5.Length < gameRule.MainBallMin || (BallNumber5.Length > gameRule.MainBallMax && BallNumber5.Length != 2)) //Checking for 2 because we need to allow a max of 39 as well
                        {
                            currentError = "Ball 5 is invalid";
                            break;
                        }

                        if (!int.TryParse(BallNumber5, out int ball5) || ball5 < gameRule.MainBallMin || ball5 > gameRule.MainBallMax)
                        {
                            currentError = "Ball 5 is invalid";
                            break;
                        }

                        break;

                    case 6:
                        // The literal "?" is handled like an empty entry and reported as required.
                        if (String.IsNullOrEmpty(MegaBallNumber) || MegaBallNumber == "?")
                        {
                            currentError = $"{gameRule.MegaBallName} number is required";
                            break;
                        }

                        // The allowed length is the digit count of CustomRangeInterval; e.g.
                        // CustomRangeInterval 10 gives "10", two characters, so "100" is rejected
                        // here, while 5 gives one character, so "12" is rejected.
                        if (MegaBallNumber.Length > gameRule.CustomRangeInterval.ToString().Length)
                        {
                            currentError = $"{gameRule.MegaBallName} number is invalid";
                            break;
                        }

                        // The value is still bounded by MainBallMin and PowerballBallMax, not by
                        // CustomRangeInterval.
                        if (!int.TryParse(MegaBallNumber, out int mega) || mega < gameRule.MainBallMin || mega > gameRule.PowerballBallMax)
                        {
                            currentError = $"{gameRule.MegaBallName} number is invalid";
                            break;
                        }

                        break;
                }

                // As in the other validators, one AddError call per index, null when the ball
                // passed.
                if (!String.IsNullOrEmpty(currentError.Trim()))
                {
                    this.AddError(currentError);
                }
                else
                {
                    this.AddError(null);
                }
            }
        }

        #endregion

        /// <summary>The line's main balls, comma separated</summary>
        public string CombinationNumber => string.Join(",", System.Array.FindAll(new[] { BallNumber1, BallNumber2, BallNumber3, BallNumber4, BallNumber5, BallNumber6 }, b => !string.IsNullOrEmpty(b)));
        /// <summary>
        /// From here on the properties are plain auto-properties: none raises a change notification
        /// and neither Clear nor Validate touches them. NumberCombos is nullable, so unset differs
        /// from 0.
        /// </summary>
        public int? NumberCombos { get; set; }
        public int NumberCount { get; set; }
        public string PoolDescription { get; set; }
        public string GameName { get; set; }
        public string StateDescription { get; set; }
        public string PurchaseDate { get; set; }
        public bool IsVisible { get; set; }
        public bool IsExpanded { get; set; }
        #region Checked numbers, plays and draws

        /// <summary>The ball numbers under the names that the checks use</summary>
        public string Ball1Number { get => BallNumber1; set => BallNumber1 = value; }
        /// <summary>
        /// These aliases read and write through the BallNumber properties, so assigning Ball2Number
        /// also stores into BallNumber2 and runs its RaisePropertyChanged call.
        /// </summary>
        public string Ball2Number { get => BallNumber2; set => BallNumber2 = value; }
        public string Ball3Number { get => BallNumber3; set => BallNumber3 = value; }
        public string Ball4Number { get => BallNumber4; set => BallNumber4 = value; }
        public string Ball5Number { get => BallNumber5; set => BallNumber5 = value; }
        public string Ball6Number { get => BallNumber6; set => BallNumber6 = value; }
        /// <summary>
        /// MegaBall aliases MegaBallNumber the same way, so it is the value Validate checks as the
        /// extra ball.
        /// </summary>
        public string MegaBall { get => MegaBallNumber; set => MegaBallNumber = value; }
        /// <summary>
        /// PowerBall and the two EuroBall values have their own storage; they are not linked to
        /// PowerPlayNumber or MegaBallNumber2, and no validator reads them.
        /// </summary>
        public string PowerBall { get; set; }
        public string EuroBall1 { get; set; }
        public string EuroBall2 { get; set; }

        /// <summary>The prize of a check, null when the numbers won nothing</summary>
        public string AmountWon { get; set; }
        /// <summary>
        /// Colours in this section are strings, unlike the Color-typed properties above, so whoever
        /// consumes them must convert.
        /// </summary>
        public string HighlightColor { get; set; }
        public string PoolId { get; set; }
        public string DateOnly { get; set; }
        public string BingoCaption { get; set; }
        public string BallBackgroundColor1 { get; set; }
        public string BallBackgroundColor2 { get; set; }
        public string BallBackgroundColor3 { get; set; }
        public string BallBackgroundColor4 { get; set; }
        public string BallBackgroundColor5 { get; set; }
        public string BallBackgroundColor6 { get; set; }

        public bool IsGenerated { get; set; }
        public string MegaNumbers { get; set; }
        public string Remarks { get; set; }
        public int LotteryId { get; set; }

        public int HistoryItemType { get; set; }
        /// <summary>
        /// SelectedGameInfo is a separate reference, not linked to GameRule or GameType; it stays
        /// null until assigned.
        /// </summary>
        public GameInfo SelectedGameInfo { get; set; }

        /// <summary>A past draw of a game: its numbers ("5 12 23 34 45"), extra ball, date and jackpot</summary>
        public string Numbers { get; set; }
        /// <summary>
        /// Color here is the Xamarin.Forms type, as with the other Color properties.
        /// </summary>
        public Color Color { get; set; }
        public string Jackpot { get; set; }
        public string JackpotNumber { get; set; }
        public string TicketNumber { get; set; }
        public DateTime WinningDate { get; set; }
        /// <summary>
        /// Formats WinningDate as a four-digit year, two-digit month and two-digit day separated by
        /// dashes, with no time part; it is recomputed on each read.
        /// </summary>
        public string DateString => WinningDate.ToString("yyyy-MM-dd");
        /// <summary>
        /// LotteryType is an enum value kept apart from the int GameType that selects a validator;
        /// nothing here keeps the two in step.
        /// </summary>
        public Enums.GameTypes LotteryType { get; set; }
        public string Multiplier { get; set; }
        public string Provider { get; set; }
        #endregion

        #region Past results

        // A current result's extra numbers and where it was won
        public string Number6 { get; set; }
        public string Number7 { get; set; }
        public string WinningLocations { get; set; }

        // A draw shown as text (the Canadian games' past results)
        public DateTime Date { get; set; }
        public string Header { get; set; }
        public string GameStatus { get; set; }
        public string Content { get; set; }
        public string Locale { get; set; }

        // A draw read from a results feed
        public string BonusNumber { get; set; }
        public DateTime GameDate { get; set; }
        /// <summary>
        /// GameId here is its own settable int, separate from GameType, unlike GameInfo, where
        /// GameId just returns GameType.
        /// </summary>
        public int GameId { get; set; }
        public int Position { get; set; }
        public string Combination { get; set; }
        public string PowerPlayMultiplier { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// TierDivisionValues has no initializer, so it is null until assigned.
        /// </summary>
        public System.Collections.Generic.List<LotteryBox.Data.Models.Division> TierDivisionValues { get; set; }
        public string GameSummary { get; set; }

        #endregion
    }
}
