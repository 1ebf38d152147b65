using System;
using System.Collections.Generic;
using Foundation;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using UIKit;

namespace LotteryBox.iOS.Cell_Configurations
{
    /// <summary>The sections of the simulated draw's collection of balls</summary>
    public enum Section
    {
        /// <summary>
        /// The collection has a single section that holds every ball.
        /// </summary>
        RegularNumbers
    }

    /// <summary>A ball of the pool: its image and its number</summary>
    public class NumberBallsCell : UICollectionViewCell
    {
        public UIButton ball = new UIButton();

        public UILabel Number = new UILabel();

        public NumberBallsCell()
        {
            // Number is added after ball, so it is drawn on top of the ball image.
            Add(ball);
            Add(Number);
        }
    }

    /// <summary>The balls of the collection, the ones selected, and who hears of a ball added to or removed from the selection</summary>
    public class BallCollectionController
    {
        /// <summary>A ball as the collection's data source holds it</summary>
        public class BallNumberItem : NSObject
        {
            /// <summary>
            /// An NSObject wrapper so the ball can be an item of the native data source. Number and
            /// DefaultNumberState read through to Ball.
            /// </summary>
            public BallNumberItem(CombinationItem ball) { Ball = ball; }

            public CombinationItem Ball { get; }

            public int Number => Ball.Number;

            public NumberState DefaultNumberState => Ball.DefaultNumberState;
        }

        public event Action<CombinationItem> onAdded;

        public event Action<CombinationItem> onRemoved;

        /// <summary>
        /// Filled by the caller. The list starts empty and nothing here trims or deduplicates it.
        /// </summary>
        public List<NSIndexPath> SelectedIndexPaths { get; } = new List<NSIndexPath>();
    }

    /// <summary>The collection of the game's balls by type (numbers, power balls) and how many are selected</summary>
    public class SelectGameCollectionUIViewController : UIViewController
    {
        /// <summary>
        /// The view model is given once at construction and never replaced.
        /// </summary>
        readonly DiffableGameBallPoolPageViewModel _ViewModel;

        Purchase _Game;

        public SelectGameCollectionUIViewController(DiffableGameBallPoolPageViewModel viewModel)
        {
            _ViewModel = viewModel;
        }

        public UICollectionViewFlowLayout FlowLayout { get; } = new UICollectionViewFlowLayout();

        /// <summary>
        /// Only stores the game. Nothing is reloaded here.
        /// </summary>
        public void SetGame(Purchase game) => _Game = game;
    }
}
