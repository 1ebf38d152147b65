/*
 * Holds the custom game form. Pickers fill the Selected strings, and read-only properties parse
 * them into the game type, ball counts and maxima that Validate checks. Text that does not parse
 * never throws; it turns into 0, -1 or the Custom game type instead. Clear resets the form fields,
 * while CustomGameId, Color, the palette color, the point ranges and the finance values keep
 * theirs.
 */
using System.Collections.Generic;
using LotteryBox.Data.Enums;
using LotteryBox.Resources;
using LotteryBox.Validation;


namespace LotteryBox.Models
{
    /// <summary>
    /// CustomGameItem - used with custom game screen
    /// </summary>
    public class CustomGameItem : ValidatableBase
    {
        int _Id;
        int _CustomGameId;
        /// <summary>
        /// Picker selections are stored as text and are read as numbers only through
        /// MainBallMaxValue, MegaBallMaxValue and MinBallToMatch.
        /// </summary>
        string _SelectedMainBallMax;
        string _SelectedMinBallMatch;
        string _SelectedGameType;
        string _SelectedGameTheme;
        bool _IsCurrentGame;
        bool _HasMinBallMatch;
        string _GameName;
        string _Description;
        string _MinBallMatch;
        string _SelectedMegaBallMax;


        public CustomGameItem()
        {

        }

        public int Id { get => _Id; set => _Id = value; }
        public int CustomGameId { get => _CustomGameId; set => _CustomGameId = value; }
        public bool IsCurrentGame { get => _IsCurrentGame; set => _IsCurrentGame = value; }
        public bool HasMinBallMatch { get => _HasMinBallMatch; set => _HasMinBallMatch = value; }
        public string Description { get => _Description; set => _Description = value; }
        public string MinBallMatch { get => _MinBallMatch; set => _MinBallMatch = value; }
        public string GameName { get => _GameName; set => _GameName = value; }
        public string SelectedGameTheme { get => _SelectedGameTheme; set => _SelectedGameTheme = value; }
        public string SelectedGameType { get => _SelectedGameType; set => _SelectedGameType = value; }
        public string SelectedMainBallMax { get => _SelectedMainBallMax; set => _SelectedMainBallMax = value; }
        public string SelectedMegaBallMax { get => _SelectedMegaBallMax; set => _SelectedMegaBallMax = value; }
        public string SelectedMinBallMatch { get => _SelectedMinBallMatch; set => _SelectedMinBallMatch = value; }

        /// <summary>
        /// Clears all fields in current screen.
        /// </summary>
        public void Clear()
        {
            Id = -1;
            IsCurrentGame = false;
            HasMinBallMatch = false;
            GameName = string.Empty;
            Description = string.Empty;
            SelectedGameTheme = string.Empty;
            SelectedGameType = string.Empty;
            SelectedMainBallMax = string.Empty;
            MinBallMatch = string.Empty;
            SelectedMinBallMatch = string.Empty;
            SelectedMegaBallMax = string.Empty;
        }

        /// <summary>
        /// A blank name adds an error, and so does a main maximum of 0 or less. A mega maximum of 0
        /// or less also adds one, but only for games with a mega ball. Both maximum checks use the
        /// same message.
        /// </summary>
        public override void Validate(GameRule gameRule)
        {
            base.Validate(gameRule);

            if (string.IsNullOrWhiteSpace(GameName))
                AddError(AppResources.GameNameIsRequired);

            if (MainBallMaxValue <= 0)
                AddError(AppResources.MaxValueIsRequired);

            if (HasMegaBall && MegaBallMaxValue <= 0)
                AddError(AppResources.MaxValueIsRequired);
        }

        #region The game as the pickers set it

        /// <summary>
        /// The selected text is parsed as a GameType name or numeric value; null, empty or
        /// unmatched text gives Custom. Example: "Custom" yields a plain game, so HasMegaBall is
        /// false and BallsPicked is 6.
        /// </summary>
        public int GameType => System.Enum.TryParse(SelectedGameType, out GameType type) ? (int)type : (int)Data.Enums.GameType.Custom;

        /// <summary>A custom Powerball or EuroMillion game draws 5 numbers and a mega ball, a plain custom game 6 numbers</summary>
        public bool HasMegaBall => GameType != (int)Data.Enums.GameType.Custom;

        /// <summary>
        /// 5 main balls beside a mega ball, 6 otherwise.
        /// </summary>
        public int BallsPicked => HasMegaBall ? 5 : 6;

        /// <summary>
        /// Text that is not an integer gives 0, which Validate reports as a missing maximum.
        /// </summary>
        public int MainBallMaxValue => int.TryParse(SelectedMainBallMax, out var max) ? max : 0;

        /// <summary>
        /// Always 0 for a game without a mega ball, whatever the picker holds.
        /// </summary>
        public int MegaBallMaxValue => HasMegaBall && int.TryParse(SelectedMegaBallMax, out var max) ? max : 0;

        /// <summary>
        /// -1 when no minimum match is chosen or the text is not an integer.
        /// </summary>
        public int MinBallToMatch => int.TryParse(SelectedMinBallMatch, out var min) ? min : -1;

        public string Theme => SelectedGameTheme;

        /// <summary>The game's color (name or hex) and its palette's background, set on the game's page</summary>
        public string Color { get; set; } = string.Empty;

        public string PaletteBackgroundColorHexValue { get; set; }

        /// <summary>The game's custom quick pick ranges</summary>
        public List<CustomGamePointRange> PointRanges { get; set; }

        #endregion

        // What the finance report reads of a custom game's plays: no play amounts are stored for custom games
        public System.DateTime Date { get; set; }
        public double AmountPlayed { get; set; }
        public double UnmodifiedAmountWon { get; set; }
    }
}
