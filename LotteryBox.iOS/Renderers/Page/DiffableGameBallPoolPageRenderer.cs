/*
 * Renders the ball-pool page on iOS: a card holding a collection view of a game's numbers, a drop
 * column of picked balls, labels and a save button. On first attachment OnElementChanged takes the
 * view model from the binding context, then ConfigureHierarchy builds the views and
 * ConfigureDataSource binds a diffable source to the collection view it created. Each
 * ViewWillAppear reloads the pool, applies a snapshot of the game's numbers, drops picked balls
 * into the column and hands layout and delegate to a new selection controller. Selection events
 * feed HighlightSelectedBall, and the save button opens a results page or shows an alert.
 */
using LotteryBox.Pages;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using LotteryBox.iOS.Helpers;
using LotteryBox.ViewModels;
using CoreAnimation;
using CoreGraphics;
using System;
using System.Linq;
using LotteryBox.iOS.Cell_Configurations;
using LotteryBox.iOS.Providers;
using Foundation;
using LotteryBox.Services;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.iOS.Renderers.Page
{
    public partial class DiffableGameBallPoolPageRenderer : PageRenderer
    {
        /// <summary>
        /// Set from the page's BindingContext in OnElementChanged. Every other method reads it, so
        /// none of them may run before that assignment.
        /// </summary>
        DiffableGameBallPoolPageViewModel _ViewModel;


        /// <summary>
        /// Built in ConfigureHierarchy. ConfigureDataSource binds to it, and ViewWillAppear later
        /// swaps its layout, data source and delegate.
        /// </summary>
        UICollectionView collectionView = null;
        /// <summary>
        /// Column inside the main card that shows picked balls. ViewWillAppear fills it in order,
        /// and HighlightSelectedBall adds or removes single balls.
        /// </summary>
        BallDropView ballDropView = null;
        /// <summary>
        /// Hidden whenever the view model reports all balls picked. It is set when the view is
        /// built and refreshed on each ViewWillAppear that finds range data.
        /// </summary>
        UIButton _SaveButton = null;
        /// <summary>
        /// ViewWillAppear subscribes to its onAdded and onRemoved events and reads its
        /// SelectedIndexPaths, so it must be non-null by the time the view appears with range data.
        /// </summary>
        public BallCollectionController _BallCollectionController = null;
        /// <summary>
        /// Created by ConfigureDataSource. ApplySnapshot feeds it one section of BallNumberItem
        /// values, and ViewWillAppear reattaches it as the collection view's data source after
        /// swapping the layout.
        /// </summary>
        public UICollectionViewDiffableDataSource<Section, BallCollectionController.BallNumberItem> dataSource;

        UILabel _MessageLabel = null;

        /// <summary>
        /// Recreated on every ViewWillAppear that finds range data. It supplies the collection
        /// view's flow layout and acts as its delegate.
        /// </summary>
        SelectGameCollectionUIViewController _selectGameCollectionUIViewController = null;

        /// <summary>
        /// Casts the base element, so the renderer assumes it is attached to a
        /// DiffableGameBallPoolPage. ButtonEventHandler uses it for navigation.
        /// </summary>
        public new LotteryBox.Pages.DiffableGameBallPoolPage Element => (LotteryBox.Pages.DiffableGameBallPoolPage)base.Element;

        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
        }

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            // 1: Inside OnElementChanged, check for a null value for e.NewElement. 
            //    If e.NewElement is null, your class has been disposed
            if (e.NewElement == null)
                return;

            // 2: Check if the e.OldElement is not null. If it is not this class 
            //    has been repurposed and you need to unsubscribe any event handlers 
            //    from the old element to avoid memory leaks
            if (e.OldElement != null)
                return;

            // 3: Write all Xamarin Native initialize logic here
            _ViewModel = (DiffableGameBallPoolPageViewModel)e.NewElement.BindingContext;
            // Order matters: ConfigureHierarchy reads the _ViewModel set just above and creates
            // collectionView, which ConfigureDataSource then binds to. Because of the early
            // returns, this runs only on first attachment.
            ConfigureHierarchy();
            ConfigureDataSource();
        }

        /// <summary>
        /// Builds every view from the current bounds in one pass: a background image, a translucent
        /// main card sized from the game's ball counts, a masked and animated shape layer, the
        /// ball-drop column, the collection view, three stacked labels and the save button.
        /// </summary>
        void ConfigureHierarchy()
        {
            View.BackgroundColor = Color.FromHex("#FFFFFF").ToUIColor();

            // Background Image
            UIImage ballPoolBackgroundImage = UIImage.FromBundle("ball_pool_background");
            // Scales the bundled background to the view bounds plus 15 points in each dimension,
            // while the image view's frame is set to the view's frame.
            ballPoolBackgroundImage = ImageHelper.ResizeImage(ballPoolBackgroundImage, (float)(View.Bounds.Size.Width + 15), (float)(View.Bounds.Size.Height + 15));
            UIImageView backgroundImageView = new UIImageView(ballPoolBackgroundImage);
            backgroundImageView.Frame = View.Frame;
            View.Add(backgroundImageView);

            CGRect mainCardFrame = new CGRect();
            // numbersWide counts ball slots across a row: the number balls plus one, plus one more
            // when TotalPowerLimit is above 0. Slots are 10 points apart, and 50 points are kept
            // as margin.
            float numbersWide = _ViewModel.CurrentGame.TotalPowerLimit > 0 ? _ViewModel.CurrentGame.NumberBallLimit + 2 : _ViewModel.CurrentGame.NumberBallLimit + 1;
            var totalSpace = (numbersWide - 1) * 10;
            var totalNumberBallWidth = View.Bounds.Size.Width - totalSpace - 50;
            // The ball height divides the remaining width by NumberBallLimit when PowerBallName is
            // "No", or by NumberBallLimit + 1 otherwise, then adds 20. Example: width 390,
            // NumberBallLimit 5, TotalPowerLimit 1 and a named power ball give 7 slots and 60 of
            // spacing, leaving 280; 280 / 6 + 20 ≈ 66.7, so the card is about 246.7 tall. This
            // runs before ViewWillAppear lowers NumberBallLimit for power-ball games.
            var newBallViewHeight = _ViewModel.CurrentGame.PowerBallName == "No" ? totalNumberBallWidth / _ViewModel.CurrentGame.NumberBallLimit + 20 : totalNumberBallWidth / (_ViewModel.CurrentGame.NumberBallLimit + 1) + 20;
            mainCardFrame.Size = new CGSize(View.Bounds.Size.Width, newBallViewHeight + 180);
            var rect = View.Bounds;
            // The card spans the full width and starts 20 points below the bottom safe-area inset
            // returned by GetBottom.
            mainCardFrame.Location = new CGPoint(rect.Location.X, View.SafeAreaInsets.GetBottom(this) + 20);

            // Main Card
            UIView mainCardView = new UIView();
            mainCardView.Frame = mainCardFrame;
            // The card fill is the hex colour at 45% alpha, so the background image shows through
            // it.
            mainCardView.BackgroundColor = Color.FromHex("#FADF32").MultiplyAlpha(0.45).ToUIColor();
            View.Add(mainCardView);

            // Round the Upper Left hand corner and the Upper Right hand corner
            // 1. Create a BezierPath that defines the Rectangle
            CGRect bounds = new CGRect();
            bounds.Location = new CGPoint(0, 0);
            // The visible shape is a rectangle 15 points narrower than the card. The mask built
            // below decides which parts of it are drawn.
            bounds.Size = new CGSize(mainCardView.Bounds.Size.Width - 15, mainCardView.Bounds.Size.Height);
            UIBezierPath rectPath = UIBezierPath.FromRect(bounds);

            // 2. Create a new CAShapeLayer using the Rectangle's BezierPath
            CAShapeLayer rectLayer = new CAShapeLayer();
            rectLayer.Path = rectPath.CGPath;

            //a. Create a new Corner path based on the Rectangle's BezierPath
            UIBezierPath cornerPath = UIBezierPath.FromRoundedRect(mainCardView.Bounds, UIRectCorner.TopLeft | UIRectCorner.TopRight, new CGSize(20, 20));

            // b. Create a new  CAShapeLayer using the Rounded Path
            CAShapeLayer cornerLayer = new CAShapeLayer();
            cornerLayer.Path = cornerPath.CGPath;

            // i. Set the new CAShapeLayer as the Rectangle's CALayer Mask
            rectLayer.Mask = cornerLayer;

            // Animate the transition

            // 1. Create a CABasicAnimation that animates the Corner Path
            CABasicAnimation cornerAnimation = CABasicAnimation.FromKeyPath("path");
            // The animation morphs the mask from the plain rectangle to the rounded path over 3
            // seconds. AutoReverses with RepeatCount 1 plays it forward and back once, about 6
            // seconds in all. Afterwards the layer shows its own Path, the rounded one.
            cornerAnimation.SetFrom(rectPath.CGPath);
            cornerAnimation.SetTo(cornerPath.CGPath);
            cornerAnimation.Duration = 3.0;
            cornerAnimation.AutoReverses = true;
            cornerAnimation.RepeatCount = 1;

            // 2. Animate the newly created Corner Layer
            cornerLayer.AddAnimation(cornerAnimation, null);

            // Add the shape layer to the view
            mainCardView.Layer.AddSublayer(rectLayer);

            // Ball Drop Card
            ballDropView = new BallDropView();
            // The column sits 65 points in from the card's right edge (15 plus 50); with a
            // 390-point card that is x = 325. It starts 10 points above the card, is 30 wide and
            // twice the view's height, so it reaches far below the card.
            var ballDropViewX = (mainCardView.Bounds.Size.Width - 15) - 50;
            var ballDropViewFrame = new CGRect(ballDropViewX, -10, 30, View.Bounds.Size.Height * 2);
            ballDropView.Frame = ballDropViewFrame;
            mainCardView.Add(ballDropView);

            // Collection View
            collectionView = new UICollectionView(new CGRect(mainCardFrame.X, 20, mainCardFrame.Width, mainCardView.Frame.Size.Height), new CollectionViewLayoutProvider().Create(_ViewModel.CurrentGame.TotalPowerLimit > 0));
            mainCardView.Add(collectionView);

            // Add selection label
            UILabel selectionsLabel = new UILabel();
            // Labels stack from the card's height H: Selections at H - 120, the count label at H -
            // 60 and the rules label at H, each 40 tall with 20 points between them. With H ≈
            // 246.7 that is 126.7, 186.7 and 246.7, so the rules label sits just below the card's
            // bottom edge.
            selectionsLabel.Frame = new CGRect(20, mainCardFrame.Size.Height - 120, 200, 40);
            selectionsLabel.Text = "Selections";
            selectionsLabel.TextColor = Color.FromHex("#0B0E3F").ToUIColor();
            selectionsLabel.Font = UIFont.SystemFontOfSize(28);
            mainCardView.Add(selectionsLabel);

            // Add number of ball count label
            var selectionBallTagCGPosition = selectionsLabel.Layer.Position;
            var selectBallCountLabel = new UILabel();
            // Layer.Position is the previous label's centre, so adding its full height places this
            // label half a height, 20 points, below it.
            selectBallCountLabel.Frame = new CGRect(20, selectionBallTagCGPosition.Y + (selectionsLabel.Frame.Size.Height), selectionsLabel.Frame.Width, selectionsLabel.Frame.Height);
            selectBallCountLabel.TextColor = Color.FromHex("#0B0E3F").ToUIColor();
            selectBallCountLabel.Font = UIFont.SystemFontOfSize(28);
            mainCardView.Add(selectBallCountLabel);

            // Add rules label
            var selectBallCountLabelTagCGPosition = selectBallCountLabel.Layer.Position;
            var rulesLabel = new UILabel();
            // Only a TotalPowerLimit of exactly 1 mentions a Powerball. With 5 numbers and 1 power
            // ball the text reads "Please Select 5 numbers and 1 Powerball", while a limit of 0 or
            // 2 gives the numbers-only text.
            rulesLabel.Text = _ViewModel.CurrentGame.TotalPowerLimit == 1 ? $"Please Select {_ViewModel.CurrentGame.NumberBallLimit} numbers and {_ViewModel.CurrentGame.TotalPowerLimit} Powerball": $"Please Select {_ViewModel.CurrentGame.NumberBallLimit} numbers";
            // The width is the count label's width plus 60, giving 260 points for the longer rules
            // text.
            rulesLabel.Frame = new CGRect(20, selectBallCountLabelTagCGPosition.Y + (selectBallCountLabel.Frame.Size.Height), selectBallCountLabel.Frame.Width + 60, selectBallCountLabel.Frame.Height);
            rulesLabel.TextColor = Color.FromHex("#00D7B0").ToUIColor();
            rulesLabel.Font = UIFont.SystemFontOfSize(17);
            mainCardView.Add(rulesLabel);

            // Add save button
            UIImage uIButtonImage = UIImage.FromBundle("confirm_button");
            _SaveButton = new UIButton();
            var barButton = new UIButton();
            // barButton gets the image as a pattern background and a frame of the image's CGImage
            // pixel width and height at (0, 0). _SaveButton copies only that frame, which places
            // it at the card's top-left.
            barButton.Frame = new CGRect(0, 0, uIButtonImage.CGImage.Width, uIButtonImage.CGImage.Height);
            barButton.BackgroundColor = UIColor.FromPatternImage(uIButtonImage);
            _SaveButton.Frame = barButton.Frame;
            // Hidden when CheckIfAllBallsPicked returns true, and shown otherwise.
            _SaveButton.Hidden = _ViewModel.CheckIfAllBallsPicked();
            // The lambda forwards to ButtonEventHandler, which chooses between navigation and an
            // alert.
            _SaveButton.TouchUpInside += (sender, e) => { ButtonEventHandler(sender, e); };
            mainCardView.Add(_SaveButton);
        }

        /// <summary>
        /// Styles a reused number cell from the item's NumberState. Each state loads the bundled
        /// image of the same name (Powerball uses "PowerBall"), scales it to fit, and sets the
        /// text, font and colour. Any other cell type or item is left untouched, and so is a cell
        /// whose state matches no case, which keeps whatever an earlier use set.
        /// </summary>
        private void ConfigureGameBall(UICollectionViewCell cell, NSIndexPath index, NSObject item)
        {
            var numberCell = cell as NumberBallsCell;
            if (numberCell != null && item is BallCollectionController.BallNumberItem number)
            {
                switch (number.DefaultNumberState)
                {
                    // Only Yellow and Empty use dark text (#54358F and #333333); Blue, Red, Purple
                    // and LightGreen all use #EFE8F9. Every number state uses a 13-point font.
                    case NumberState.Yellow:
                        numberCell.ball.ImageView.Image = UIImage.FromBundle("Yellow");
                        numberCell.ball.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                        numberCell.Number.Text = number.Number.ToString();
                        numberCell.Number.Font = UIFont.SystemFontOfSize(13);
                        numberCell.Number.TextColor = Color.FromHex("#54358F").ToUIColor();
                        break;

                    case NumberState.Blue:
                        numberCell.ball.ImageView.Image = UIImage.FromBundle("Blue");
                        numberCell.ball.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                        numberCell.Number.Text = number.Number.ToString();
                        numberCell.Number.Font = UIFont.SystemFontOfSize(13);
                        numberCell.Number.TextColor = Color.FromHex("#EFE8F9").ToUIColor();

                        break;
                    case NumberState.Red:
                        numberCell.ball.ImageView.Image = UIImage.FromBundle("Red");
                        numberCell.ball.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                        numberCell.Number.Text = number.Number.ToString();
                        numberCell.Number.Font = UIFont.SystemFontOfSize(13);
                        numberCell.Number.TextColor = Color.FromHex("#EFE8F9").ToUIColor();

                        break;
                    case NumberState.Purple:
                        numberCell.ball.ImageView.Image = UIImage.FromBundle("Purple");
                        numberCell.ball.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                        numberCell.Number.Text = number.Number.ToString();
                        numberCell.Number.Font = UIFont.SystemFontOfSize(13);
                        numberCell.Number.TextColor = Color.FromHex("#EFE8F9").ToUIColor();

                        break;
                    case NumberState.LightGreen:
                        numberCell.ball.ImageView.Image = UIImage.FromBundle("LightGreen");
                        numberCell.ball.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                        numberCell.Number.Text = number.Number.ToString();
                        numberCell.Number.Font = UIFont.SystemFontOfSize(13);
                        numberCell.Number.TextColor = Color.FromHex("#EFE8F9").ToUIColor();

                        break;
                    case NumberState.Empty:
                        numberCell.ball.ImageView.Image = UIImage.FromBundle("Empty");
                        numberCell.ball.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                        numberCell.Number.Text = number.Number.ToString();
                        numberCell.Number.Font = UIFont.SystemFontOfSize(13);
                        numberCell.Number.TextColor = Color.FromHex("#333333").ToUIColor();
                        break;
                    // A power ball shows the word "PowerBall" instead of its number, in a smaller
                    // 10-point font with #ED2E98 text.
                    case NumberState.Powerball:
                        numberCell.ball.ImageView.Image = UIImage.FromBundle("PowerBall");
                        numberCell.ball.ImageView.ContentMode = UIViewContentMode.ScaleAspectFit;
                        numberCell.Number.Text = "PowerBall";
                        numberCell.Number.Font = UIFont.SystemFontOfSize(10);
                        numberCell.Number.TextColor = Color.FromHex("#ED2E98").ToUIColor();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the header and cell registrations once, then builds the diffable data source
        /// over collectionView, so ConfigureHierarchy must already have created that view.
        /// </summary>
        private void ConfigureDataSource()
        {
            var _HeaderRegistration = CreateHeaderRegistration();
            var _CellRegistration = CreateCellRegistration();

            dataSource = new UICollectionViewDiffableDataSource<Section, BallCollectionController.BallNumberItem>(collectionView,
            (UICollectionView cView, NSIndexPath indexPath, NSObject itemIdentifier) =>
            {
                // A header is dequeued for every cell request, but only the cell from the cell
                // registration, configured with itemIdentifier, is returned to the collection
                // view.
                var cell = collectionView.DequeueConfiguredReusableSupplementary(_HeaderRegistration, indexPath);
                return collectionView.DequeueConfiguredReusableCell(_CellRegistration, indexPath, itemIdentifier);
            }
            );
            // The same source is reattached through WeakDataSource in ViewWillAppear after the
            // layout swap.
            collectionView.DataSource = dataSource;
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        /// <summary>
        /// Runs on save-button taps. With every ball picked, it pushes a fresh
        /// DiffableGameBallPoolPage for the same game, titled with the title-cased game name plus "
        /// Results". Otherwise it asks the view model which picks are missing and shows an alert.
        /// </summary>
        public async void ButtonEventHandler(object sender, EventArgs e)
        {
            var allBallsPicked = _ViewModel.CheckIfAllBallsPicked();

            if (allBallsPicked)
            {
                // We now show the results page
                await Element.Navigation.PushAsync(new DiffableGameBallPoolPage(_ViewModel.CurrentGame) { Title = $"{_ViewModel.CurrentGame.ck_game_name.ToTitleCase()} Results" }, true);
            }
            else
            {
                // The flags are read by position: indexes 0, 1 and 2 select the no-numbers,
                // not-all-numbers and no-power-ball messages. An absent flag reads as false
                // through the OrDefault calls.
                var gameNumbersCount = await _ViewModel.CheckIfGameBallAreEmptyAsync(_ViewModel.CurrentGame, false);
                // Later checks overwrite earlier messages, so the power-ball message wins, then
                // the number-count message, then the none-picked message. Flags [true, true,
                // false] give the index-1 message; if no flag is true, the alert shows an empty
                // message.
                var message = String.Empty;

                // The flag is turned into text and parsed back with Convert.ToBoolean, which
                // yields the same true or false.
                if (Convert.ToBoolean(gameNumbersCount.FirstOrDefault().ToString()))
                {
                    // No game balls are picked
                    message = "Please pick at least 2 Numbers";
                }

                // A minimum of exactly 1 gives "Please pick at least 1 Number". Any other minimum
                // asks for all ck_number_ball_limit numbers, for example "Please pick all 5
                // numbers".
                if (Convert.ToBoolean(gameNumbersCount.ElementAtOrDefault(1).ToString()))
                {
                    // Not all game balls are picked
                    if (_ViewModel.CurrentGame.ck_minimum_numbers_required == 1)
                        message = $"Please pick at least {_ViewModel.CurrentGame.ck_minimum_numbers_required} Number";
                    else
                        message = $"Please pick all {_ViewModel.CurrentGame.ck_number_ball_limit} numbers";
                }

                if (gameNumbersCount.ElementAtOrDefault(2))
                {
                    // No PowerBall is picked
                    message = "No PowerBall was Picked";
                }

                // The alert goes through the application's main page, not through this renderer's
                // Element.
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Ball Pick Error", message, "Dismiss");
            }
        }

        /// <summary>
        /// Replaces the collection's contents with one RegularNumbers section holding a
        /// BallNumberItem for each entry in the current game's NumbersList; power-ball numbers are
        /// not added. It needs dataSource from ConfigureDataSource and a range whose ck_game_name
        /// matches the current game, and the first match is used. ViewWillAppear only checks that
        /// the list is non-empty.
        /// </summary>
        public void ApplySnapshot()
        {
            var numbersRange =  _ViewModel.GameCategoryRange.Where(range => range.ck_game_name == _ViewModel.CurrentGame.ck_game_name).FirstOrDefault();

                var snapshot = new NSDiffableDataSourceSnapshot<Section, BallCollectionController.BallNumberItem>();

                snapshot.AppendSections(new Section[] { Section.RegularNumbers });
                snapshot.AppendItems(numbersRange.NumbersList.Select(n => new BallCollectionController.BallNumberItem(n)).ToArray());

                // animatingDifferences: true lets the diffable source animate only the items that
                // differ from the previous snapshot.
                dataSource.ApplySnapshot(snapshot, animatingDifferences: true);
        }

        /// <summary>
        /// Runs on every appearance. It awaits the view model's pool initialisation, then continues
        /// only when GameCategoryRange has entries. It refreshes the snapshot, drops picked balls
        /// into the column, installs a new selection controller as layout and delegate, hooks
        /// selection events once, and refreshes the save button and selected cells. The steps after
        /// the first await run after the system's call has already returned.
        /// </summary>
        public override async void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            await _ViewModel.InitializeGameBallsPoolAsync(_ViewModel.CurrentGame);

            if (_ViewModel.GameCategoryRange.Count != 0)
            {
                // 3a. Populate Ball Selection Array with Data for range

                ApplySnapshot();

                // The delegate is cleared before the awaited ball drop below, so the collection
                // view has no delegate until the new selection controller is attached.
                collectionView.WeakDelegate = null;
                collectionView.Delegate = null;

                // 3b. If Powerball reduce the ball limit of the ball pick row by one
                if (_ViewModel.CurrentGame.PowerBallName != "No")
                    _ViewModel.CurrentGame.NumberBallLimit = _ViewModel.CurrentGame.NumberBallLimit - 1;

                // 6. Display the visble Empty Pool Balls
                var _ballPoolBallsToDisplay = _ViewModel.GameCategoryRange.Where(range => range.ck_game_name == _ViewModel.CurrentGame.ck_game_name)
                .FirstOrDefault()
                .PickedNumbers.Select(n => LotteryBox.iOS.Views.BallView.Yellow(n.Number));

                // Power balls follow the picked numbers in the column only when TotalPowerLimit is
                // above 0. All of them are shown as Yellow ball views.
                if (_ViewModel.CurrentGame.TotalPowerLimit > 0)
                {
                    var _ballPoolPowerballsToDisplay = _ViewModel.GameCategoryRange.Where(range => range.ck_game_name == _ViewModel.CurrentGame.ck_game_name)
                    .FirstOrDefault()
                    .PickedPowerBalls.Select(n => LotteryBox.iOS.Views.BallView.Yellow(n.Number));

                    // ToList materialises the combined sequence. Without power balls, the lazy
                    // number query is passed on as it is.
                    _ballPoolBallsToDisplay = _ballPoolBallsToDisplay.Concat(_ballPoolPowerballsToDisplay).ToList();
                }

                // The rest of the setup waits for AddBallsInOrderAsync to complete before the
                // collection view is reconfigured.
                await ballDropView.AddBallsInOrderAsync(_ballPoolBallsToDisplay);

                // 7. Create a new Selection Container View
                _selectGameCollectionUIViewController = new SelectGameCollectionUIViewController(_ViewModel);
                _selectGameCollectionUIViewController.SetGame(_ViewModel.CurrentGame);

                // 8. Set the Selection Collection Controller (Colleciton of Balls Type and Number Selected) as layout and delegate; the balls stay in the diffable data source
                collectionView.CollectionViewLayout = _selectGameCollectionUIViewController.FlowLayout;
                collectionView.WeakDataSource = dataSource;
                collectionView.WeakDelegate = _selectGameCollectionUIViewController;
                collectionView.ReloadData();

                // 7. Hook up the Ball Drops Eventhandler
                // 8. Setup the Game Ball Selection Event Handlers
                if (!_ViewModel.BallAlreadyExists)
                {
                    _ViewModel.BallAlreadyExists = true;
                    // Both events go to HighlightSelectedBall, which reads the item's IsSelected
                    // to choose between removing and adding its ball.
                    _BallCollectionController.onAdded += o => HighlightSelectedBall(o);
                    _BallCollectionController.onRemoved += o => HighlightSelectedBall(o);
                }

                // 9. Detect If ALL balls are picked or APPLY DEFAULT (HIDE/SHOW Select Button)
                _SaveButton.Hidden = _ViewModel.CheckIfAllBallsPicked();

                // 10. Reload the Collection View
                collectionView.ReloadItems(_BallCollectionController.SelectedIndexPaths.ToArray());
            }
        }

        /// <summary>
        /// Mirrors a ball's selection in the drop column. The number is looked up in the pool lists
        /// first; FirstOrDefault yields 0 when it is absent, so 0 counts as not found and nothing
        /// happens. A found ball is removed from the column when the item reports IsSelected, and
        /// added in order otherwise.
        /// </summary>
        private void HighlightSelectedBall(CombinationItem combinationItem)
        {
            if (combinationItem.DefaultNumberState == NumberState.Powerball)
            {
                // Power balls are searched only in the current game's PowerBallNumbersList.
                var ballFound = _ViewModel.GameCategoryRange.Where(range => range.ck_game_name == _ViewModel.CurrentGame.ck_game_name)
                  .SelectMany(range => range.PowerBallNumbersList)
                  .Where(number => number.Number == combinationItem.Number)
                  .Select(BallPickedNumber => BallPickedNumber.Number)
                  .FirstOrDefault();

                if (ballFound != 0)
                {
                    if (combinationItem.IsSelected)
                    {
                        // For removal the number is taken from the game's PickedPowerBalls, so a
                        // selected power ball must have an entry there. The Yellow view passed to
                        // RemoveBall is a new instance built from that number.
                        ballFound = _ViewModel.GameCategoryRange.Where(range => range.ck_game_name == _ViewModel.CurrentGame.ck_game_name)
                        .Select(range => range.PickedPowerBalls.Where(n => n.Number == combinationItem.Number))
                        .FirstOrDefault().FirstOrDefault().Number;
                        
                        ballDropView.RemoveBall(LotteryBox.iOS.Views.BallView.Yellow(ballFound));
                        return;
                    }
                    ballDropView.AddBallInOrder(LotteryBox.iOS.Views.BallView.Yellow(ballFound));
                }

                // Power balls return here, so the regular-number path below never handles them.
                return;
            }

                // Regular numbers are searched in the NumbersList of every range, with no
                // game-name filter, unlike the power-ball path.
                var _ballFound = _ViewModel.GameCategoryRange
                .SelectMany(range => range.NumbersList)
                .Where(number => number.Number == combinationItem.Number)
                .Select(BallPickedNumber => BallPickedNumber.Number)
                .FirstOrDefault();


                if (_ballFound != 0)
                {
                    if (combinationItem.IsSelected)
                    {

                    // Removal reads the number from the PickedNumbers of the range matching both
                    // the current game's name and its ck_minimum_numbers_required, so that entry
                    // must exist.
                    _ballFound = _ViewModel.GameCategoryRange.Where(range => range.ck_game_name == _ViewModel.CurrentGame.ck_game_name)
                        .Where(range => range.ck_minimum_numbers_required == _ViewModel.CurrentGame.ck_minimum_numbers_required)
                        .Select(range => range.PickedNumbers.Where(n => n.Number == combinationItem.Number))
                        .FirstOrDefault().FirstOrDefault().Number;

                        ballDropView.RemoveBall(LotteryBox.iOS.Views.BallView.Yellow(_ballFound));
                    }
                    else
                    {
                        ballDropView.AddBallInOrder(LotteryBox.iOS.Views.BallView.Yellow(_ballFound));
                    }

                }
        }

        /// <summary>
        /// Adds the item's number to the drop column as a Yellow ball when it appears in the
        /// current game's NumbersList. Unlike HighlightSelectedBall it never removes a ball, and a
        /// lookup result of 0 adds nothing.
        /// </summary>
        private void ConfigureMegaBall(CombinationItem item)
        {
            // Get Selected Num
            var currentLottoNumber = item.Number;

            // Fetch Ball
            var _ballFound = _ViewModel.GameCategoryRange.Where(range => range.ck_game_name == _ViewModel.CurrentGame.ck_game_name)
                .SelectMany(range => range.NumbersList)
                .Where(number => number.Number == currentLottoNumber)
                .Select(BallPickedNumber => BallPickedNumber.Number)
                .FirstOrDefault();

            if (_ballFound != 0)
            {
                ballDropView.AddBallInOrder(LotteryBox.iOS.Views.BallView.Yellow(_ballFound));
            }
        }
    }

}
