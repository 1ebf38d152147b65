/*
 * Checks a player's entered numbers against every drawn combination in a pool and fills
 * MatchingNumbersLineItemBag with the best-matching draws for display. Each public
 * AddToMatchingNumbers_ method puts the entries into FirstCombination or local arrays and scans
 * Pool.Combinations for draws that share enough numbers. Each hit becomes a MatchingLineItem, with
 * the matched numbers packed to the left and highlighted. Only rows at the highest match count are
 * kept, and they are copied into HistoryItem rows with a caption. Several methods run further
 * scans, with fewer numbers or the mega ball alone, only while the bag is still empty, so anything
 * already in it suppresses them. Clear resets the hit flags and empties the bag, and both the bag
 * and Pool must be assigned before any check runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LotteryBox.Models;
using LotteryBox.Data;
using Xamarin.Forms;
using LotteryBox.Utilities;
using static LotteryBox.Utilities.ConversionExtensions;
using LotteryBox.Data.Models;
using LotteryBox.IContracts;
using LotteryBox.ViewModels.Generic;

namespace LotteryBox.ViewModels
{
    /// <summary>
    /// View model for checking a custom game's numbers. It hands the purchase to its base class and
    /// keeps a pool of drawn combinations. It exposes the result rows, the entry-visibility
    /// switches and the caption fields for binding. All match results live in
    /// MatchingNumbersLineItemBag: the check methods append to it and Clear empties it.
    /// </summary>
    public class CheckNumbersOfCustomGameViewModel : CombinationCheckViewModelBase, ICheckNumbersViewModel
    {
        /// <summary>
        /// Backing fields for the properties below. Each property reads or writes its field
        /// directly and adds no other logic.
        /// </summary>
        HistoryItem _OwnCombinationLineItem;
        ObservableCollection<HistoryItem> _MatchingNumbersLineItemBag;
        string _NullRecordMessage;
        MatchingLineItem _MatchingLineItem;
        /// <summary>
        /// Six hit flags. ResetFlags sets all of them to false at the start of every check, before
        /// each Lotto6 fallback pass and in Clear.
        /// </summary>
        bool _IsHitTheJackpot, _IsHit4PlusPowerball, _IsHit5, _IsHit4, _IsHit4Of5, _IsHit5Plus1;
        string _MegaBallEntryCaption;
        /// <summary>
        /// Switches that steer the checks. NeedsBallNumber6Entry gates the five-number pass in
        /// Lotto6, NeedsBallNumber5Entry picks the branch in 5PlusMega, and NeedsMegaBallEntry
        /// enables the mega-ball-only scans in 5PlusMega and TexasTwoStep.
        /// </summary>
        bool _NeedsMegaBallEntry, _NeedsMegaBallEntry2, _NeedsBallNumber6Entry, _NeedsBallNumber5Entry, _HasBonusBall, _IsControlVisible, _IsOtherGame;
        GameRule _GameRule;
        /// <summary>
        /// Pool that every scan walks. From each combination the code reads CombinationArray for
        /// matching, Prize for the caption and DateOnlyShortWithDayOfWeek for the date column.
        /// </summary>
        PoolItemDetail _Pool;



        /// <summary>
        /// These setters only store the value. Assigning a property here raises no change
        /// notification from this class.
        /// </summary>
        public PoolItemDetail Pool { set { _Pool = value; } get { return _Pool; } }
        public bool IsOtherGame { set { _IsOtherGame = value; } get { return _IsOtherGame; } }
        public bool IsHitTheJackpot { set { _IsHitTheJackpot = value; } get { return _IsHitTheJackpot; } }
        public bool IsHit4PlusPowerball { set { _IsHit4PlusPowerball = value; } get { return _IsHit4PlusPowerball; } }
        public bool IsHit4Of5 { set { _IsHit4Of5 = value; } get { return _IsHit4Of5; } }
        public bool IsHit5 { set { _IsHit5 = value; } get { return _IsHit5; } }
        public bool IsHit4 { set { _IsHit4 = value; } get { return _IsHit4; } }
        public bool IsHit5Plus1 { set { _IsHit5Plus1 = value; } get { return _IsHit5Plus1; } }

        public string NullRecordMessage { set { _NullRecordMessage = value; } get { return _NullRecordMessage; } }
        public HistoryItem OwnCombinationLineItem { set { _OwnCombinationLineItem = value; } get { return _OwnCombinationLineItem; } }
        public MatchingLineItem MatchingLineItem { set { _MatchingLineItem = value; } get { return _MatchingLineItem; } }
        /// <summary>
        /// Result rows shown to the user. The check methods call Add on it without ever creating
        /// it, so it must be assigned before any AddToMatchingNumbers_ call, or that call fails on
        /// a null collection.
        /// </summary>
        public ObservableCollection<HistoryItem> MatchingNumbersLineItemBag { set { _MatchingNumbersLineItemBag = value; } get { return _MatchingNumbersLineItemBag; } }
        public Color MegaBallEntryBackground { set; get; }
        public Color MegaPlaceHolderColor { set; get; }
        public string MegaBallEntryCaption { set { _MegaBallEntryCaption = value; } get { return _MegaBallEntryCaption; } }
        public bool NeedsMegaBallEntry { set { _NeedsMegaBallEntry = value; } get { return _NeedsMegaBallEntry; } }
        public bool NeedsMegaBallEntry2 { set { _NeedsMegaBallEntry2 = value; } get { return _NeedsMegaBallEntry2; } }
        public bool NeedsBallNumber6Entry { set { _NeedsBallNumber6Entry = value; } get { return _NeedsBallNumber6Entry; } }
        public bool NeedsBallNumber5Entry { set { _NeedsBallNumber5Entry = value; } get { return _NeedsBallNumber5Entry; } }
        public bool HasBonusBall { set { _HasBonusBall = value; } get { return _HasBonusBall; } }
        public bool IsControlVisible { set { _IsControlVisible = value; } get { return _IsControlVisible; } }

        public GameRule GameRule { set { _GameRule = value; } get { return _GameRule; } }

        /// <summary>
        /// Hex text of yellow, used as the background of every matched ball slot. Unmatched slots
        /// get the hex text of white from the same Rgb2Hex conversion, so both colours reach the
        /// view as strings.
        /// </summary>
        string _HighlightColor = Color.Yellow.Rgb2Hex();
        string HighlightColor { set { _HighlightColor = value; } get { return _HighlightColor; } }



        /// <summary>
        /// Passes the purchase to the base class and keeps the pool to search. No matching happens
        /// until one of the AddToMatchingNumbers_ methods is called, and those read
        /// Pool.Combinations, so a null pool makes every check fail.
        /// </summary>
        public CheckNumbersOfCustomGameViewModel(PurchaseItem game, PoolItemDetail pool) : base(game)
        {
            Pool = pool;
        }



        /// <summary>
        /// Sets the six hit flags to false. Every check calls it first and Clear calls it too, so
        /// no flag from an earlier check carries into the next one.
        /// </summary>
        void ResetFlags()
        {
            IsHitTheJackpot = false;
            IsHit4PlusPowerball = false;
            IsHit5 = false;
            IsHit5Plus1 = false;
            IsHit4 = false;
            IsHit4Of5 = false;
        }





        /// <summary>
        /// Checks six entered numbers in up to three passes. Each later pass runs only while the
        /// bag is still empty. First, all six entries are matched against the MinBallsToMatch
        /// threshold. Second, only the first five entries are tried, and only when
        /// NeedsBallNumber6Entry is false. Third, the six entries are scanned again with kept rows
        /// ordered by prize text. Each pass keeps only its rows at the highest match count.
        /// </summary>
        public void AddToMatchingNumbers_Lotto6(string ballNumber1, string ballNumber2, string ballNumber3, string ballNumber4, string ballNumber5, string ballNumber6)
        {
            ResetFlags();

            // FirstCombination holds the entries in the order they were typed. That order decides
            // the order of the matched numbers in every row built below.
            FirstCombination = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5, ballNumber6 };
            // One row per qualifying combination. The five-number pass adds to this same list
            // instead of creating a new one.
            var filterResult = new List<MatchingLineItem>();

            // ItemIndex is reset before each scan and advanced once per combination, whether or
            // not it qualifies. After the loop it equals the number of combinations visited.
            ItemIndex = 0;
            foreach (var combination in Pool.Combinations)
            {
                var matchingNumbers = new List<string>();

                // Intersect is deferred, so each Count() call reruns it. This count decides
                // whether the combination qualifies and also feeds the Match text below.
                var filter = FirstCombination.Intersect(combination.CombinationArray);
                // Only combinations sharing at least MinBallsToMatch numbers produce a row. With a
                // threshold of 3, a draw that shares two entries is skipped.
                if (filter.Count() >= MinBallsToMatch)
                {
                    // Walks the entries rather than the draw, so matched numbers keep the player's
                    // order. For example, entries 5,9,14,22,31,40 against a draw containing 40, 9
                    // and 22 give 9, 22, 40.
                    foreach (var number in FirstCombination)
                    {
                        if (combination.CombinationArray.Contains(number) == true)
                            matchingNumbers.Add(number);
                    }

                    // Matched numbers fill BallNumber1 onward and unused slots stay null. A
                    // three-match row therefore shows its numbers in the first three slots, not at
                    // the positions where they were entered. Match reads like "3 of 6", and its
                    // first character is later parsed as the count. Prize becomes empty text when
                    // the combination's prize is null, because of the null-conditional call.
                    var bingo = new MatchingLineItem()
                    {
                        BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                        BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                        BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                        BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                        BallNumber5 = matchingNumbers.Count >= 5 ? matchingNumbers[4] : null,
                        BallNumber6 = matchingNumbers.Count >= 6 ? matchingNumbers[5] : null,
                        Match = $"{filter.Count()} of 6",
                        Prize = $"{combination.Prize?.DollarSignAndCommas()}",
                        AdditionalInfo = combination.DateOnlyShortWithDayOfWeek
                    };

                    // Highlighting follows the count, not which numbers matched. With 3 matches,
                    // slots 1 to 3 are yellow and 4 to 6 white, which lines up with the
                    // left-packed numbers above.
                    bingo.BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex();
                    bingo.BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex();
                    bingo.BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex();
                    bingo.BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex();
                    bingo.BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex();
                    bingo.BallBackgroundColor6 = matchingNumbers.Count == 6 ? HighlightColor : Color.White.Rgb2Hex();

                    filterResult.Add(bingo);
                }

                ItemIndex++;
            }


            // Orders rows by Match text descending. This is string ordering, which agrees with
            // numeric order only because each count is a single digit.
            var result = filterResult.OrderByDescending(o => o.Match).ToList();

            if (result.Any())
            {
                // Keeps only rows at the top count. The first character of each Match is parsed
                // with ToInt, the maximum is rebuilt as "N of 6" and compared with each row. For
                // rows "3 of 6", "5 of 6" and "5 of 6" the maximum is 5, so two rows remain. They
                // are then ordered by the AdditionalInfo date text, descending as strings.
                var intersectedCounts = result
                           .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 6")
                           .OrderBy(o => o.Match)
                           .ThenByDescending(o => o.AdditionalInfo)
                           .ToList();
                if (intersectedCounts.Any())
                {
                    intersectedCounts.ForEach(i =>
                    {
                        // Each kept row becomes a HistoryItem with the date, the packed numbers
                        // and their colours. BingoCaption puts the Match text on the first line
                        // and MinPrizeCaption, a colon and the prize text on the second: "5 of 6",
                        // a newline, then the caption and the prize.
                        MatchingNumbersLineItemBag.Add(new HistoryItem()
                        {
                            DateOnly = i.AdditionalInfo,
                            BallNumber1 = i.BallNumber1,
                            BallNumber2 = i.BallNumber2,
                            BallNumber3 = i.BallNumber3,
                            BallNumber4 = i.BallNumber4,
                            BallNumber5 = i.BallNumber5,
                            BallNumber6 = i.BallNumber6,
                            BallBackgroundColor1 = i.BallBackgroundColor1,
                            BallBackgroundColor2 = i.BallBackgroundColor2,
                            BallBackgroundColor3 = i.BallBackgroundColor3,
                            BallBackgroundColor4 = i.BallBackgroundColor4,
                            BallBackgroundColor5 = i.BallBackgroundColor5,
                            BallBackgroundColor6 = i.BallBackgroundColor6,
                            BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                        });
                    });
                }
            }

            // Five-number pass, reached only when the six-number pass left the bag empty.
            // filterResult is not cleared, but if the bag was empty on entry, an empty bag here
            // means the first pass found no rows. Any row would have put at least its top-count
            // rows into the bag.
            if (MatchingNumbersLineItemBag.Count == 0)
            {
                ResetFlags();

                // Runs only when NeedsBallNumber6Entry is false. The sixth entry is dropped and
                // the first five are matched, with rows labelled "N of 5".
                if (NeedsBallNumber6Entry == false)
                {
                    FirstCombination = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5 };

                    // Starts a fresh count of combinations for this pass.
                    ItemIndex = 0;
                    foreach (var combination in Pool.Combinations)
                    {
                        var matchingNumbers = new List<string>();

                        var filter = FirstCombination.Intersect(combination.CombinationArray);
                        // Same MinBallsToMatch threshold as the six-number pass, now applied to
                        // five entries.
                        if (filter.Count() >= MinBallsToMatch)
                        {
                            foreach (var number in FirstCombination)
                            {
                                if (combination.CombinationArray.Contains(number) == true)
                                    matchingNumbers.Add(number);
                            }

                            // Only five slots can hold a number. BallNumber6 stays null and its
                            // background is always white in this pass.
                            var bingo = new MatchingLineItem()
                            {
                                BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                                BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                                BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                                BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                                BallNumber5 = matchingNumbers.Count == 5 ? matchingNumbers[4] : null,
                                BallNumber6 = null,
                                Match = $"{filter.Count()} of 5",
                                Prize = $"{combination.Prize?.DollarSignAndCommas()}",
                                AdditionalInfo = combination.DateOnlyShortWithDayOfWeek
                            };

                            bingo.BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex();
                            bingo.BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex();
                            bingo.BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex();
                            bingo.BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex();
                            bingo.BallBackgroundColor5 = matchingNumbers.Count == 5 ? HighlightColor : Color.White.Rgb2Hex();
                            bingo.BallBackgroundColor6 = Color.White.Rgb2Hex();

                            filterResult.Add(bingo);
                        }

                        ItemIndex++;
                    }

                    // Ranks and filters exactly as the first pass does, except the kept count is
                    // rebuilt as "N of 5". With rows "2 of 5" and "4 of 5", only the "4 of 5" row
                    // is kept.
                    result = filterResult.OrderByDescending(o => o.Match).ToList();
                    if (result.Any())
                    {
                        var intersectedCounts = result
                                .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 5")
                                .OrderBy(o => o.Match)
                                .ThenByDescending(o => o.AdditionalInfo)
                                .ToList();
                        if (intersectedCounts.Any())
                        {
                            intersectedCounts.ForEach(i =>
                            {
                                // Same HistoryItem copy as the first pass. The caption carries the
                                // "of 5" label, so the view shows which pass produced the row.
                                MatchingNumbersLineItemBag.Add(new HistoryItem()
                                {
                                    DateOnly = i.AdditionalInfo,
                                    BallNumber1 = i.BallNumber1,
                                    BallNumber2 = i.BallNumber2,
                                    BallNumber3 = i.BallNumber3,
                                    BallNumber4 = i.BallNumber4,
                                    BallNumber5 = i.BallNumber5,
                                    BallNumber6 = i.BallNumber6,
                                    BallBackgroundColor1 = i.BallBackgroundColor1,
                                    BallBackgroundColor2 = i.BallBackgroundColor2,
                                    BallBackgroundColor3 = i.BallBackgroundColor3,
                                    BallBackgroundColor4 = i.BallBackgroundColor4,
                                    BallBackgroundColor5 = i.BallBackgroundColor5,
                                    BallBackgroundColor6 = i.BallBackgroundColor6,
                                    BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                                });
                            });
                        }
                    }
                }
            }

            // Third pass, reached when both earlier passes left the bag empty. It scans the same
            // six entries against the same threshold as the first pass and differs only in how the
            // kept rows are ordered.
            if (MatchingNumbersLineItemBag.Count == 0)
            {
                ResetFlags();

                // FirstCombination is set back to all six entries, replacing the five-entry array
                // from the previous pass.
                FirstCombination = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5, ballNumber6 };

                ItemIndex = 0;
                foreach (var combination in Pool.Combinations)
                {
                    var matchingNumbers = new List<string>();

                    var filter = FirstCombination.Intersect(combination.CombinationArray);
                    if (filter.Count() >= MinBallsToMatch)
                    {
                        foreach (var number in FirstCombination)
                        {
                            if (combination.CombinationArray.Contains(number) == true)
                                matchingNumbers.Add(number);
                        }

                        // Builds the same six-slot row as the first pass, with the prize again
                        // formatted through the null-conditional call.
                        var bingo = new MatchingLineItem()
                        {
                            BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                            BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                            BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                            BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                            BallNumber5 = matchingNumbers.Count >= 5 ? matchingNumbers[4] : null,
                            BallNumber6 = matchingNumbers.Count >= 6 ? matchingNumbers[5] : null,
                            Match = $"{filter.Count()} of 6",
                            Prize = $"{combination.Prize?.DollarSignAndCommas()}",
                            AdditionalInfo = combination.DateOnlyShortWithDayOfWeek
                        };

                        bingo.BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex();
                        bingo.BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex();
                        bingo.BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex();
                        bingo.BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex();
                        bingo.BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex();
                        bingo.BallBackgroundColor6 = matchingNumbers.Count >= 6 ? HighlightColor : Color.White.Rgb2Hex();

                        filterResult.Add(bingo);
                    }

                    ItemIndex++;
                }

                result = filterResult.OrderByDescending(o => o.Match).ToList();

                if (result.Any())
                {
                    // Kept rows are ordered by the formatted Prize text, compared as strings,
                    // instead of by the date text used in the other passes.
                    var intersectedCounts = result
                              .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 6")
                              .OrderByDescending(o => o.Prize)
                              .ToList();
                    if (intersectedCounts.Any())
                    {
                        intersectedCounts.ForEach(i =>
                        {
                            MatchingNumbersLineItemBag.Add(new HistoryItem()
                            {
                                DateOnly = i.AdditionalInfo,
                                BallNumber1 = i.BallNumber1,
                                BallNumber2 = i.BallNumber2,
                                BallNumber3 = i.BallNumber3,
                                BallNumber4 = i.BallNumber4,
                                BallNumber5 = i.BallNumber5,
                                BallNumber6 = i.BallNumber6,
                                BallBackgroundColor1 = i.BallBackgroundColor1,
                                BallBackgroundColor2 = i.BallBackgroundColor2,
                                BallBackgroundColor3 = i.BallBackgroundColor3,
                                BallBackgroundColor4 = i.BallBackgroundColor4,
                                BallBackgroundColor5 = i.BallBackgroundColor5,
                                BallBackgroundColor6 = i.BallBackgroundColor6,
                                BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                            });
                        });
                    }
                }
            }

            MatchingNumbersLineItemBag.Reverse();
        }




        /// <summary>
        /// Resets the hit flags and empties the result bag before a new check. A null bag is
        /// skipped, and any exception is caught and dropped, so Clear does not throw. The fallback
        /// passes in the check methods run only while the bag is empty, so leftover rows from an
        /// earlier check would stop them.
        /// </summary>
        public void Clear()
        {
            try
            {
                ResetFlags();
                MatchingNumbersLineItemBag?.Clear();
            }
            catch { }
        }


        /// <summary>
        /// Checks five main numbers plus a mega ball. When NeedsBallNumber5Entry is false,
        /// Settings.InternationalPowerballMegamillionsRule chooses between two rules. With the
        /// setting off, five-main matches are also accepted. With it on, all six must match,
        /// followed by a mega-ball-only fallback. When NeedsBallNumber5Entry is true, only the mega
        /// ball is checked, and only if NeedsMegaBallEntry is true. megaBallColor is only appended
        /// to caption text.
        /// </summary>
        public void AddToMatchingNumbers_5PlusMega(string ballNumber1, string ballNumber2, string ballNumber3, string ballNumber4, string ballNumber5, string megaBallNumber, string megaBallColor)
        {
            ResetFlags();

            if (NeedsBallNumber5Entry == false)
            {
                // Setting off: a combination qualifies by containing all six entries, or by
                // containing the five main entries. Partial matches below five main numbers never
                // produce a row in this branch.
                if (Generic.Settings.InternationalPowerballMegamillionsRule == false)
                {
                    FirstCombination = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5, megaBallNumber };
                    // FirstCombination is set, but the scans in this branch use clientNumbers (the
                    // five main numbers plus the mega ball) and clientNumbersMegaBall (the five
                    // main numbers only).
                    var clientNumbers = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5, megaBallNumber };
                    var clientNumbersMegaBall = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5 };

                    ItemIndex = 0;
                    var filterResult = new List<MatchingLineItem>();

                    foreach (var combination in Pool.Combinations)
                    {
                        var matchingNumbers = new List<string>();

                        // Six shared values require six distinct entries that are all present in
                        // the draw. matchingNumbers then holds six items in entry order, so index
                        // 5 is the mega ball entry, which the MegaBall caption reads.
                        if (clientNumbers.Intersect(combination.CombinationArray).Count() == 6)
                        {
                            foreach (var number in clientNumbers)
                            {
                                if (combination.CombinationArray.Contains(number) == true)
                                    matchingNumbers.Add(number);
                            }

                            filterResult.Add(new MatchingLineItem()
                            {
                                BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                                BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                                BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                                BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                                BallNumber5 = matchingNumbers.Count >= 5 ? matchingNumbers[4] : null,
                                BallNumber6 = matchingNumbers.Count == 6 ? matchingNumbers[5] : null,
                                MegaBall = $"Mega Ball: {matchingNumbers[5]} {megaBallColor}",
                                Match = $"{matchingNumbers.Count} of 6",
                                BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor6 = matchingNumbers.Count == 6 ? HighlightColor : Color.White.Rgb2Hex(),
                                Prize = combination.Prize.DollarSignAndCommas(),
                                AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                            });
                        }
                        // This test runs independently of the six-entry test. It adds its numbers
                        // to the same matchingNumbers list. When only the five main entries are in
                        // the draw, the row reads "5 of 6", the sixth slot is empty and white, and
                        // the entered mega ball is shown in the caption.
                        if (clientNumbersMegaBall.Intersect(combination.CombinationArray).Count() == 5)
                        {
                            foreach (var number in clientNumbersMegaBall)
                            {
                                if (combination.CombinationArray.Contains(number) == true)
                                    matchingNumbers.Add(number);
                            }

                            var lineItem = new MatchingLineItem()
                            {
                                BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                                BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                                BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                                BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                                BallNumber5 = matchingNumbers.Count == 5 ? matchingNumbers[4] : null,
                                BallNumber6 = null,
                                Match = $"{matchingNumbers.Count} of 6",
                                BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor5 = matchingNumbers.Count == 5 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor6 = Color.White.Rgb2Hex(),
                                Prize = combination.Prize.DollarSignAndCommas(),
                                AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                            };
                            // MegaBall is set after construction from the entered mega number and
                            // colour, because this test does not include the mega entry.
                            lineItem.MegaBall = $"Mega Ball: {megaBallNumber} {megaBallColor}"; ;
                            filterResult.Add(lineItem);
                        }
                        // Counts the combination once, even when both tests above matched it.
                        ItemIndex++;
                    }

                    // Ranks rows by Match text and keeps the top count, as the other checks do. A
                    // full "6 of 6" row therefore outranks every "5 of 6" row, and only full
                    // matches are listed when any exist.
                    var result = filterResult.OrderByDescending(o => o.Match).ToList();
                    if (result.Any())
                    {
                        var intersectedCounts = result
                                   .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 6")
                                   .OrderBy(o => o.Match)
                                   .ThenByDescending(o => o.AdditionalInfo)
                                   .ToList();
                        if (intersectedCounts.Any())
                        {
                            intersectedCounts.ForEach(i =>
                            {
                                MatchingNumbersLineItemBag.Add(new HistoryItem()
                                {
                                    DateOnly = i.AdditionalInfo,
                                    BallNumber1 = i.BallNumber1,
                                    BallNumber2 = i.BallNumber2,
                                    BallNumber3 = i.BallNumber3,
                                    BallNumber4 = i.BallNumber4,
                                    BallNumber5 = i.BallNumber5,
                                    BallNumber6 = i.BallNumber6,
                                    BallBackgroundColor1 = i.BallBackgroundColor1,
                                    BallBackgroundColor2 = i.BallBackgroundColor2,
                                    BallBackgroundColor3 = i.BallBackgroundColor3,
                                    BallBackgroundColor4 = i.BallBackgroundColor4,
                                    BallBackgroundColor5 = i.BallBackgroundColor5,
                                    BallBackgroundColor6 = i.BallBackgroundColor6,
                                    BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                                });
                            });
                        }
                    }

                    // If nothing was added, the same two-tier scan runs again with freshly built
                    // arrays and a new filterResult, and its rows are ranked and copied the same
                    // way.
                    if (MatchingNumbersLineItemBag.Count == 0)
                    {
                        clientNumbers = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5, megaBallNumber };
                        clientNumbersMegaBall = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5 };

                        ItemIndex = 0;
                        filterResult = new List<MatchingLineItem>();

                        foreach (var combination in Pool.Combinations)
                        {
                            var matchingNumbers = new List<string>();

                            if (clientNumbers.Intersect(combination.CombinationArray).Count() == 6)
                            {
                                foreach (var number in clientNumbers)
                                {
                                    if (combination.CombinationArray.Contains(number) == true)
                                        matchingNumbers.Add(number);
                                }

                                filterResult.Add(new MatchingLineItem()
                                {
                                    BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                                    BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                                    BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                                    BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                                    BallNumber5 = matchingNumbers.Count >= 5 ? matchingNumbers[4] : null,
                                    BallNumber6 = matchingNumbers.Count == 6 ? matchingNumbers[5] : null,
                                    MegaBall = $"Mega Ball: {matchingNumbers[5]} {megaBallColor}",
                                    Match = $"{matchingNumbers.Count} of 6",
                                    BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor6 = matchingNumbers.Count == 6 ? HighlightColor : Color.White.Rgb2Hex(),
                                    Prize = combination.Prize.DollarSignAndCommas(),
                                    AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                                });
                            }
                            if (clientNumbersMegaBall.Intersect(combination.CombinationArray).Count() == 5)
                            {
                                foreach (var number in clientNumbersMegaBall)
                                {
                                    if (combination.CombinationArray.Contains(number) == true)
                                        matchingNumbers.Add(number);
                                }

                                var lineItem = new MatchingLineItem()
                                {
                                    BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                                    BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                                    BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                                    BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                                    BallNumber5 = matchingNumbers.Count == 5 ? matchingNumbers[4] : null,
                                    BallNumber6 = null,
                                    Match = $"{matchingNumbers.Count} of 6",
                                    BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor5 = matchingNumbers.Count == 5 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor6 = Color.White.Rgb2Hex(),
                                    Prize = combination.Prize.DollarSignAndCommas(),
                                    AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                                };
                                lineItem.MegaBall = $"Mega Ball: {megaBallNumber} {megaBallColor}"; ;
                                filterResult.Add(lineItem);
                            }
                            ItemIndex++;
                        }

                        result = filterResult.OrderByDescending(o => o.Match).ToList();
                        if (result.Any())
                        {
                            var intersectedCounts = result
                                       .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 6")
                                       .OrderBy(o => o.Match)
                                       .ThenByDescending(o => o.AdditionalInfo)
                                       .ToList();
                            if (intersectedCounts.Any())
                            {
                                intersectedCounts.ForEach(i =>
                                {
                                    MatchingNumbersLineItemBag.Add(new HistoryItem()
                                    {
                                        DateOnly = i.AdditionalInfo,
                                        BallNumber1 = i.BallNumber1,
                                        BallNumber2 = i.BallNumber2,
                                        BallNumber3 = i.BallNumber3,
                                        BallNumber4 = i.BallNumber4,
                                        BallNumber5 = i.BallNumber5,
                                        BallNumber6 = i.BallNumber6,
                                        BallBackgroundColor1 = i.BallBackgroundColor1,
                                        BallBackgroundColor2 = i.BallBackgroundColor2,
                                        BallBackgroundColor3 = i.BallBackgroundColor3,
                                        BallBackgroundColor4 = i.BallBackgroundColor4,
                                        BallBackgroundColor5 = i.BallBackgroundColor5,
                                        BallBackgroundColor6 = i.BallBackgroundColor6,
                                        BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                                    });
                                });
                            }
                        }
                    }
                }
                else
                {
                    // Setting on: only combinations containing all five main entries and the mega
                    // ball qualify. Each gives a "6 of 6" row, with the mega number taken from
                    // index 5 of the matched list.
                    FirstCombination = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5, megaBallNumber };

                    ItemIndex = 0;
                    var filterResult = new List<MatchingLineItem>();

                    foreach (var combination in Pool.Combinations)
                    {
                        var matchingNumbers = new List<string>();

                        if (FirstCombination.Intersect(combination.CombinationArray).Count() == 6)
                        {
                            foreach (var number in FirstCombination)
                            {
                                if (combination.CombinationArray.Contains(number) == true)
                                    matchingNumbers.Add(number);
                            }

                            filterResult.Add(new MatchingLineItem()
                            {
                                BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                                BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                                BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                                BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                                BallNumber5 = matchingNumbers.Count >= 5 ? matchingNumbers[4] : null,
                                BallNumber6 = matchingNumbers.Count == 6 ? matchingNumbers[5] : null,
                                MegaBall = $"Mega Ball: {matchingNumbers[5]} {megaBallColor}",
                                Match = $"{matchingNumbers.Count} of 6",
                                BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor6 = matchingNumbers.Count == 6 ? HighlightColor : Color.White.Rgb2Hex(),
                                Prize = combination.Prize.DollarSignAndCommas(),
                                AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                            });
                        }
                        ItemIndex++;
                    }

                    // Every row from this scan reads "6 of 6", so the top-count filter keeps all
                    // of them, ordered by date text descending.
                    var result = filterResult.OrderByDescending(o => o.Match).ToList();
                    if (result.Any())
                    {
                        var intersectedCounts = result
                                   .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 6")
                                   .OrderBy(o => o.Match)
                                   .ThenByDescending(o => o.AdditionalInfo)
                                   .ToList();
                        if (intersectedCounts.Any())
                        {
                            intersectedCounts.ForEach(i =>
                            {
                                MatchingNumbersLineItemBag.Add(new HistoryItem()
                                {
                                    DateOnly = i.AdditionalInfo,
                                    BallNumber1 = i.BallNumber1,
                                    BallNumber2 = i.BallNumber2,
                                    BallNumber3 = i.BallNumber3,
                                    BallNumber4 = i.BallNumber4,
                                    BallNumber5 = i.BallNumber5,
                                    BallNumber6 = i.BallNumber6,
                                    BallBackgroundColor1 = i.BallBackgroundColor1,
                                    BallBackgroundColor2 = i.BallBackgroundColor2,
                                    BallBackgroundColor3 = i.BallBackgroundColor3,
                                    BallBackgroundColor4 = i.BallBackgroundColor4,
                                    BallBackgroundColor5 = i.BallBackgroundColor5,
                                    BallBackgroundColor6 = i.BallBackgroundColor6,
                                    BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                                });
                            });
                        }
                    }

                    // Mega-ball fallback when no full match was found. FirstCombination shrinks to
                    // the mega ball alone, and every combination containing it becomes a "1 of 1"
                    // row with that number in slot 1, highlighted.
                    if (MatchingNumbersLineItemBag.Count == 0)
                    {
                        FirstCombination = new string[] { megaBallNumber };

                        ItemIndex = 0;
                        // A separate list, so no rows from the full-match scan mix with the "1 of
                        // 1" rows.
                        var filterResult1 = new List<MatchingLineItem>();

                        foreach (var combination in Pool.Combinations)
                        {
                            var matchingNumbers = new List<string>();
                            foreach (var number in FirstCombination)
                            {
                                if (combination.CombinationArray.Contains(number) == true)
                                    matchingNumbers.Add(number);
                            }

                            // No threshold applies here. Any combination holding the mega number
                            // counts, so every draw containing it gets a row.
                            if (matchingNumbers.Count > 0) filterResult1.Add(new MatchingLineItem()
                            {
                                BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                                BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                                BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                                BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                                BallNumber5 = matchingNumbers.Count >= 5 ? matchingNumbers[4] : null,
                                BallNumber6 = matchingNumbers.Count == 6 ? matchingNumbers[5] : null,
                                MegaBall = $"Mega Ball: {megaBallNumber} {megaBallColor}",
                                Match = $"{matchingNumbers.Count} of 1",
                                BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex(),
                                BallBackgroundColor6 = matchingNumbers.Count == 6 ? HighlightColor : Color.White.Rgb2Hex(),
                                Prize = combination.Prize.DollarSignAndCommas(),
                                AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                            });

                            ItemIndex++;
                        }


                        // First orders by Prize text, treating a null prize as "$0". The filter
                        // below sorts again by count and then by date text. Because LINQ ordering
                        // is stable, the prize order survives only between rows with equal date
                        // text.
                        IEnumerable<MatchingLineItem> result1 = filterResult1.OrderByDescending(o => o.Prize ?? "$0").ToList();
                        if (result1.Any())
                        {
                            var intersectedCounts = result1
                                       .Where(w => w.Match == $"{result1.Max(m => m.Match.Substring(0, 1).ToInt())} of 1")
                                       .OrderByDescending(o => o.Match.Substring(0, 1))
                                       .ThenByDescending(o => o.AdditionalInfo)
                                       .ToList();
                            if (intersectedCounts.Any())
                            {
                                intersectedCounts.ForEach(i =>
                                {
                                    MatchingNumbersLineItemBag.Add(new HistoryItem()
                                    {
                                        DateOnly = i.AdditionalInfo,
                                        BallNumber1 = i.BallNumber1,
                                        BallNumber2 = i.BallNumber2,
                                        BallNumber3 = i.BallNumber3,
                                        BallNumber4 = i.BallNumber4,
                                        BallNumber5 = i.BallNumber5,
                                        BallNumber6 = i.BallNumber6,
                                        BallBackgroundColor1 = i.BallBackgroundColor1,
                                        BallBackgroundColor2 = i.BallBackgroundColor2,
                                        BallBackgroundColor3 = i.BallBackgroundColor3,
                                        BallBackgroundColor4 = i.BallBackgroundColor4,
                                        BallBackgroundColor5 = i.BallBackgroundColor5,
                                        BallBackgroundColor6 = i.BallBackgroundColor6,
                                        BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                                    });
                                });
                            }
                        }
                    }

                    // If the mega ball appears in no combination either, the full six-entry scan
                    // runs once more, reusing the filterResult name with a new list.
                    if (MatchingNumbersLineItemBag.Count == 0)
                    {
                        FirstCombination = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5, megaBallNumber };

                        ItemIndex = 0;
                        filterResult = new List<MatchingLineItem>();

                        foreach (var combination in Pool.Combinations)
                        {
                            var matchingNumbers = new List<string>();

                            if (FirstCombination.Intersect(combination.CombinationArray).Count() == 6)
                            {
                                foreach (var number in FirstCombination)
                                {
                                    if (combination.CombinationArray.Contains(number) == true)
                                        matchingNumbers.Add(number);
                                }

                                filterResult.Add(new MatchingLineItem()
                                {
                                    BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                                    BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                                    BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                                    BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                                    BallNumber5 = matchingNumbers.Count >= 5 ? matchingNumbers[4] : null,
                                    BallNumber6 = matchingNumbers.Count == 6 ? matchingNumbers[5] : null,
                                    MegaBall = $"Mega Ball: {matchingNumbers[5]} {megaBallColor}",
                                    Match = $"{matchingNumbers.Count} of 6",
                                    BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex(),
                                    BallBackgroundColor6 = matchingNumbers.Count == 6 ? HighlightColor : Color.White.Rgb2Hex(),
                                    Prize = combination.Prize.DollarSignAndCommas(),
                                    AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                                });
                            }
                            ItemIndex++;
                        }

                        // Rows are first ordered by Prize text, with null read as "$0". The
                        // OrderBy and ThenByDescending below reorder by Match and then by date
                        // text, so prize order only breaks ties between equal dates.
                        result = filterResult.OrderByDescending(o => o.Prize ?? "$0").ToList();
                        if (result.Any())
                        {

                            var intersectedCounts = result
                                       .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 6")
                                       .OrderBy(o => o.Match)
                                       .ThenByDescending(o => o.AdditionalInfo)
                                       .ToList();
                            if (intersectedCounts.Any())
                            {
                                intersectedCounts.ForEach(i =>
                                {
                                    MatchingNumbersLineItemBag.Add(new HistoryItem()
                                    {
                                        DateOnly = i.AdditionalInfo,
                                        BallNumber1 = i.BallNumber1,
                                        BallNumber2 = i.BallNumber2,
                                        BallNumber3 = i.BallNumber3,
                                        BallNumber4 = i.BallNumber4,
                                        BallNumber5 = i.BallNumber5,
                                        BallNumber6 = i.BallNumber6,
                                        BallBackgroundColor1 = i.BallBackgroundColor1,
                                        BallBackgroundColor2 = i.BallBackgroundColor2,
                                        BallBackgroundColor3 = i.BallBackgroundColor3,
                                        BallBackgroundColor4 = i.BallBackgroundColor4,
                                        BallBackgroundColor5 = i.BallBackgroundColor5,
                                        BallBackgroundColor6 = i.BallBackgroundColor6,
                                        BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                                    });
                                });
                            }
                        }
                    }
                }

                MatchingNumbersLineItemBag.Reverse();
            }
            else
            {
                // NeedsBallNumber5Entry is true: only the mega ball is checked, and only when
                // NeedsMegaBallEntry is true. Otherwise the method adds nothing to the bag.
                if (NeedsMegaBallEntry == true)
                {
                    FirstCombination = new string[] { megaBallNumber };
                    ItemIndex = 0;
                    var filterResult = new List<MatchingLineItem>();

                    foreach (var combination in Pool.Combinations)
                    {
                        var matchingNumbers = new List<string>();

                        foreach (var number in FirstCombination)
                        {
                            if (combination.CombinationArray.Contains(number) == true)
                                matchingNumbers.Add(number);
                        }

                        // Rows here carry no ball numbers. Every slot is null and only the
                        // MegaBall caption, without the colour, names the number, although slot
                        // 1's background is still set to the highlight.
                        if (matchingNumbers.Count > 0) filterResult.Add(new MatchingLineItem()
                        {
                            BallNumber1 = null,
                            BallNumber2 = null,
                            BallNumber3 = null,
                            BallNumber4 = null,
                            BallNumber5 = null,
                            BallNumber6 = null,
                            MegaBall = $"Mega ball: {megaBallNumber}",
                            Match = $"{matchingNumbers.Count} of 1",
                            BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor6 = matchingNumbers.Count == 6 ? HighlightColor : Color.White.Rgb2Hex(),
                            Prize = combination.Prize.DollarSignAndCommas(),
                            AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,

                        });

                        ItemIndex++;
                    }

                    // Sorted by the count character and then by Prize text descending. Every row
                    // reads "1 of 1", so the filter below keeps all rows, and the prize order is
                    // what the bag receives.
                    var result = filterResult
                        .OrderByDescending(o => o.Match.Substring(0, 1))
                        .ThenByDescending(o => o.Prize)
                        .ToList();

                    if (result.Any())
                    {
                        var intersectedCounts = result
                                   .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 1")
                                   .ToList();
                        if (intersectedCounts.Any())
                        {
                            intersectedCounts.ForEach(i =>
                            {
                                MatchingNumbersLineItemBag.Add(new HistoryItem()
                                {
                                    DateOnly = i.AdditionalInfo,
                                    BallNumber1 = i.BallNumber1,
                                    BallNumber2 = i.BallNumber2,
                                    BallNumber3 = i.BallNumber3,
                                    BallNumber4 = i.BallNumber4,
                                    BallNumber5 = i.BallNumber5,
                                    BallNumber6 = i.BallNumber6,
                                    BallBackgroundColor1 = i.BallBackgroundColor1,
                                    BallBackgroundColor2 = i.BallBackgroundColor2,
                                    BallBackgroundColor3 = i.BallBackgroundColor3,
                                    BallBackgroundColor4 = i.BallBackgroundColor4,
                                    BallBackgroundColor5 = i.BallBackgroundColor5,
                                    BallBackgroundColor6 = i.BallBackgroundColor6,
                                    BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                                });
                            });
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Checks five entered numbers using the MinBallsToMatch threshold and labels rows "N of
        /// 5". It keeps the top-count rows ordered by date text and has no fallback pass, so an
        /// empty bag means no draw reached the threshold.
        /// </summary>
        public void AddToMatchingNumbers_CAFantasy5(string ballNumber1, string ballNumber2, string ballNumber3, string ballNumber4, string ballNumber5)
        {
            ResetFlags();

            FirstCombination = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4, ballNumber5 };

            ItemIndex = 0;
            var filterResult = new List<MatchingLineItem>();

            foreach (var combination in Pool.Combinations)
            {
                var matchingNumbers = new List<string>();
                var filter = FirstCombination.Intersect(combination.CombinationArray);

                // For example, with MinBallsToMatch at 2, a draw sharing 14 and 31 with the
                // entries yields a "2 of 5" row with slots 1 and 2 filled and highlighted.
                if (filter.Count() >= MinBallsToMatch)
                {
                    foreach (var number in FirstCombination)
                    {
                        if (combination.CombinationArray.Contains(number) == true)
                            matchingNumbers.Add(number);
                    }

                    // Prize is formatted without a null check here, unlike the Lotto6 rows.
                    filterResult.Add(new MatchingLineItem()
                    {
                        BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                        BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                        BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                        BallNumber4 = matchingNumbers.Count >= 4 ? matchingNumbers[3] : null,
                        BallNumber5 = matchingNumbers.Count == 5 ? matchingNumbers[4] : null,
                        BallNumber6 = null,
                        Match = $"{filter.Count()} of 5",
                        BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                        BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                        BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                        BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                        BallBackgroundColor5 = matchingNumbers.Count == 5 ? HighlightColor : Color.White.Rgb2Hex(),
                        BallBackgroundColor6 = Color.White.Rgb2Hex(),
                        Prize = combination.Prize.DollarSignAndCommas(),
                        AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                    });
                }
                ItemIndex++;
            }

            var result = filterResult.OrderByDescending(o => o.Match).ToList();
            if (result.Any())
            {
                // With rows "3 of 5" and "2 of 5", only the "3 of 5" rows are kept, newest date
                // text first.
                var intersectedCounts = result
                           .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 5")
                           .OrderBy(o => o.Match)
                           .ThenByDescending(o => o.AdditionalInfo)
                           .ToList();
                if (intersectedCounts.Any())
                {
                    intersectedCounts.ForEach(i =>
                        {
                            MatchingNumbersLineItemBag.Add(new HistoryItem()
                            {
                                DateOnly = i.AdditionalInfo,
                                BallNumber1 = i.BallNumber1,
                                BallNumber2 = i.BallNumber2,
                                BallNumber3 = i.BallNumber3,
                                BallNumber4 = i.BallNumber4,
                                BallNumber5 = i.BallNumber5,
                                BallNumber6 = i.BallNumber6,
                                BallBackgroundColor1 = i.BallBackgroundColor1,
                                BallBackgroundColor2 = i.BallBackgroundColor2,
                                BallBackgroundColor3 = i.BallBackgroundColor3,
                                BallBackgroundColor4 = i.BallBackgroundColor4,
                                BallBackgroundColor5 = i.BallBackgroundColor5,
                                BallBackgroundColor6 = i.BallBackgroundColor6,
                                BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                            });
                        });
                }
            }

            MatchingNumbersLineItemBag.Reverse();
        }


        /// <summary>
        /// Checks four main numbers using the MinBallsToMatch threshold and labels rows "N of 4".
        /// Only when that scan yields no rows at all, and NeedsMegaBallEntry is true, does it fall
        /// back to matching megaBallNumber alone. The fallback depends on the scan's own result,
        /// not on the bag's contents.
        /// </summary>
        public void AddToMatchingNumbers_TexasTwoStep(string ballNumber1, string ballNumber2, string ballNumber3, string ballNumber4, string megaBallNumber)
        {
            ResetFlags();

            FirstCombination = new string[] { ballNumber1, ballNumber2, ballNumber3, ballNumber4 };

            ItemIndex = 0;
            var filterResult = new List<MatchingLineItem>();

            foreach (var combination in Pool.Combinations)
            {
                var matchingNumbers = new List<string>();

                var filter = FirstCombination.Intersect(combination.CombinationArray);

                if (filter.Count() >= MinBallsToMatch)
                {
                    foreach (var number in FirstCombination)
                    {
                        if (combination.CombinationArray.Contains(number) == true)
                            matchingNumbers.Add(number);
                    }

                    // Only four slots are used. BallNumber5 and BallNumber6 stay null, and their
                    // background colours are not assigned here.
                    filterResult.Add(new MatchingLineItem()
                    {
                        BallNumber1 = matchingNumbers.Count >= 1 ? matchingNumbers[0] : null,
                        BallNumber2 = matchingNumbers.Count >= 2 ? matchingNumbers[1] : null,
                        BallNumber3 = matchingNumbers.Count >= 3 ? matchingNumbers[2] : null,
                        BallNumber4 = matchingNumbers.Count == 4 ? matchingNumbers[3] : null,
                        BallNumber5 = null,
                        BallNumber6 = null,
                        Match = $"{filter.Count()} of 4",
                        BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                        BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                        BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                        BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                        Prize = combination.Prize.DollarSignAndCommas(),
                        AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                    });
                }

                ItemIndex++;
            }

            var result = filterResult.OrderByDescending(o => o.Match).ToList();
            if (result.Any())
            {
                // The top count is rebuilt as "N of 4". Rows "2 of 4" and "4 of 4" keep only the
                // "4 of 4" rows.
                var intersectedCounts = result
                           .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 4")
                           .OrderBy(o => o.Match)
                           .ThenByDescending(o => o.AdditionalInfo)
                           .ToList();
                if (intersectedCounts.Any())
                {
                    intersectedCounts.ForEach(i =>
                        {
                            MatchingNumbersLineItemBag.Add(new HistoryItem()
                            {
                                DateOnly = i.AdditionalInfo,
                                BallNumber1 = i.BallNumber1,
                                BallNumber2 = i.BallNumber2,
                                BallNumber3 = i.BallNumber3,
                                BallNumber4 = i.BallNumber4,
                                BallNumber5 = i.BallNumber5,
                                BallNumber6 = i.BallNumber6,
                                BallBackgroundColor1 = i.BallBackgroundColor1,
                                BallBackgroundColor2 = i.BallBackgroundColor2,
                                BallBackgroundColor3 = i.BallBackgroundColor3,
                                BallBackgroundColor4 = i.BallBackgroundColor4,
                                BallBackgroundColor5 = i.BallBackgroundColor5,
                                BallBackgroundColor6 = i.BallBackgroundColor6,
                                BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                            });
                        });
                }
            }
            else
            {
                if (NeedsMegaBallEntry == true)
                {
                    // The mega number becomes the only value searched for, so a combination either
                    // contains it or contributes nothing.
                    FirstCombination = new string[] { megaBallNumber };

                    ItemIndex = 0;
                    filterResult = new List<MatchingLineItem>();

                    foreach (var combination in Pool.Combinations)
                    {
                        var matchingNumbers = new List<string>();
                        foreach (var number in FirstCombination)
                        {
                            if (combination.CombinationArray.Contains(number) == true)
                                matchingNumbers.Add(number);
                        }

                        // Same number-less "1 of 1" rows as the mega-only branch of
                        // AddToMatchingNumbers_5PlusMega, but ranked by date text instead of by
                        // prize.
                        if (matchingNumbers.Count > 0) filterResult.Add(new MatchingLineItem()
                        {
                            BallNumber1 = null,
                            BallNumber2 = null,
                            BallNumber3 = null,
                            BallNumber4 = null,
                            BallNumber5 = null,
                            BallNumber6 = null,
                            MegaBall = $"Mega ball: {megaBallNumber}",
                            Match = $"{matchingNumbers.Count} of 1",
                            BallBackgroundColor1 = matchingNumbers.Count >= 1 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor2 = matchingNumbers.Count >= 2 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor3 = matchingNumbers.Count >= 3 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor4 = matchingNumbers.Count >= 4 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor5 = matchingNumbers.Count >= 5 ? HighlightColor : Color.White.Rgb2Hex(),
                            BallBackgroundColor6 = matchingNumbers.Count == 6 ? HighlightColor : Color.White.Rgb2Hex(),
                            Prize = combination.Prize.DollarSignAndCommas(),
                            AdditionalInfo = combination.DateOnlyShortWithDayOfWeek,
                        });
                        ItemIndex++;
                    }

                    // Every row reads "1 of 1", so the top-count filter keeps every row and the
                    // final order is by AdditionalInfo text, descending.
                    result = filterResult.OrderByDescending(o => o.Match).ToList();
                    if (result.Any())
                    {
                        var intersectedCounts = result
                                   .Where(w => w.Match == $"{result.Max(m => m.Match.Substring(0, 1).ToInt())} of 1")
                                   .OrderBy(o => o.Match)
                                   .ThenByDescending(o => o.AdditionalInfo)
                                   .ToList();
                        if (intersectedCounts.Any())
                        {
                            intersectedCounts.ForEach(i =>
                              {
                                  MatchingNumbersLineItemBag.Add(new HistoryItem()
                                  {
                                      DateOnly = i.AdditionalInfo,
                                      BallNumber1 = i.BallNumber1,
                                      BallNumber2 = i.BallNumber2,
                                      BallNumber3 = i.BallNumber3,
                                      BallNumber4 = i.BallNumber4,
                                      BallNumber5 = i.BallNumber5,
                                      BallNumber6 = i.BallNumber6,
                                      BallBackgroundColor1 = i.BallBackgroundColor1,
                                      BallBackgroundColor2 = i.BallBackgroundColor2,
                                      BallBackgroundColor3 = i.BallBackgroundColor3,
                                      BallBackgroundColor4 = i.BallBackgroundColor4,
                                      BallBackgroundColor5 = i.BallBackgroundColor5,
                                      BallBackgroundColor6 = i.BallBackgroundColor6,
                                      BingoCaption = $"{i.Match}{$"\n{MinPrizeCaption}: {i.Prize}"}"
                                  });
                              });
                        }
                    }
                }
            }

            MatchingNumbersLineItemBag.Reverse();
        }
    }
}
