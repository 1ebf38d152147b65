/*
 * Tests the simulated ball draw through its view model, its iOS renderer, the audio services, and
 * the shuffle and spin-sound settings pages. xUnit makes a new instance for each test, so the
 * constructor clears GameInfoManager's static current-game fields before every test. The Draw
 * helper gives each view model a new data folder and new AudioSettings, and Drawn reads the drawn
 * numbers back from the ShuffledList lines of a screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using AVFoundation;
using LotteryBox.Helpers;
using LotteryBox.iOS;
using LotteryBox.iOS.Renderers.Page;
using LotteryBox.iOS.Views;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xunit;

namespace LotteryBox.Tests
{
    /// <summary>The simulated draw with its shuffle and spin-sound settings (job J27).</summary>
    public class SimDrawTests
    {
        public SimDrawTests()
        {
            // A new process starts without a current game
            GameInfoManager.CurrentGame = null;
            GameInfoManager.CurrentGameInfo = null;
            GameInfoManager.CurrentGameRule = null;
        }

        /// <summary>
        /// Takes the number after each "N. " row prefix below the ShuffledList heading; with no
        /// such heading IndexOf gives -1 and Substring throws.
        /// </summary>
        static List<int> Drawn(string screen) =>
            Regex.Matches(screen.Substring(screen.IndexOf("list ShuffledList")), @"\n  \d+\. (\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToList();

        /// <summary>A draw page for a game of the rule, its settings kept in a new data folder.</summary>
        static DiffableGameBallPoolPageViewModel Draw(GameRule rule, int shuffles = 1, float volume = 1)
        {
            // A new folder means settings kept by another test are never read.
            AppHost.NewDataFolder();
            // Runs AppDelegate's static constructor, which the runtime runs at most once per type,
            // before the view model is made.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LotteryBox.iOS.AppDelegate).TypeHandle);
            // Set directly so the draw uses exactly these shuffles and this volume.
            AudioSettings.Settings = new AudioSettings { NumberOfShuffles = shuffles, SpinVolume = volume };
            var viewModel = new DiffableGameBallPoolPageViewModel(null) { GameInformation = GameInfoManager.GetGameInfo(rule), GameRule = rule };
            viewModel.InitializeGameBallsPoolAsync(null);
            return viewModel;
        }

        [Fact]
        public void ASimulatedDrawDrawsTheGamesBallsWithTheKeptSettingsAndSavesThem()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Picks");
            device.Do("pick GamePicker Powerball");
            // The game's rule is 5 numbers from 1–69 and 1 from 1–26.
            Assert.Contains("5 numbers from 1 to 69 and 1 from 1 to 26", device.Do("tap Simulated Draw"));
            // Saving before any ball is drawn raises an alert.
            Assert.Contains("ALERT Ball Pick Error: Please draw the balls first", device.Do("tap Save"));
            device.Do("answer Dismiss");

            device.Do("tap Shuffles");
            // Row 1 applies 5 shuffles.
            Assert.Contains("1. 5 Shuffles - True", device.Do("row ShuffleList 1"));
            device.Do("back");
            device.Do("tap Spin Sound");
            Assert.Contains("0. Low - True", device.Do("row SpinSoundList 0"));
            device.Do("back");

            // The first draw reports the 5 shuffles chosen above.
            Assert.Contains("drawn after 5 shuffle(s)", device.Do("tap Draw"));
            // One draw plus five more gives the six balls, so the next tap finds the pool closed.
            for (int i = 0; i < 5; i++)
                device.Do("tap Draw");
            var screen = device.Do("tap Draw");
            Assert.Contains("All balls are drawn: the pool is closed", screen);
            var drawn = Drawn(screen);
            Assert.Equal(6, drawn.Count);
            // The first five are distinct and from 1–69, and the sixth is from 1–26.
            Assert.Equal(5, drawn.Take(5).Distinct().Count(n => n >= 1 && n <= 69));
            Assert.InRange(drawn[5], 1, 26);
            // The Low option plays the spin sound at volume 0.35.
            Assert.Contains("Sounds/Spin.mp3 at volume 0.35", AVAudioPlayer.Played.Last());

            // The shuffle choice is still applied after the draw.
            Assert.Contains("1. 5 Shuffles - True", device.Do("tap Shuffles"));
            device.Do("back");
            screen = device.Do("tap Save");
            // The saved entry lists the drawn numbers in draw order, joined by ", ".
            Assert.Contains("Simulated Draw · " + string.Join(", ", drawn), screen);
        }

        /// <summary>The draw page's iOS renderer, made for the page and shown as the platform does</summary>
        class ShownRenderer : DiffableGameBallPoolPageRenderer
        {
            /// <summary>
            /// Passes a null old element and the page as the new one, then calls ViewWillAppear,
            /// the order in which the platform shows a page.
            /// </summary>
            public ShownRenderer(Xamarin.Forms.Page page)
            {
                OnElementChanged(new Xamarin.Forms.Platform.iOS.VisualElementChangedEventArgs(null, page));
                ViewWillAppear(false);
            }

            /// <summary>As the balls' controller reports a ball added to or taken from the selection</summary>
            public void Selected(CombinationItem ball) => typeof(DiffableGameBallPoolPageRenderer)
                .GetMethod("HighlightSelectedBall", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { ball });
        }

        [Fact]
        public void TheRendererKeepsItsBallsAndTakesADeselectedBallOutOfTheDropColumn()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Picks");
            device.Do("pick GamePicker Powerball");
            device.Do("tap Simulated Draw");
            // The draw page is the last page on the current tab's navigation stack.
            var page = ((Xamarin.Forms.TabbedPage)Xamarin.Forms.Application.Current.MainPage).CurrentPage.Navigation.NavigationStack.Last();
            var renderer = new ShownRenderer(page);
            // The collection view holds its data source weakly, so the renderer's own field is
            // what keeps that object alive.
            Assert.Same(renderer.dataSource, renderer.dataSource.CollectionView.WeakDataSource);

            var draw = (DiffableGameBallPoolPageViewModel)page.BindingContext;
            draw.DrawBall();
            // Reports the one drawn main ball as selected, as the balls' controller would.
            renderer.Selected(draw.MainBallPlay.Single());

            var column = new BallDropView();
            var ball = BallView.Yellow(7);
            column.AddBallInOrder(ball);
            // A new ball of the same colour and number removes the first one, so balls are matched
            // by value and not by reference.
            column.RemoveBall(BallView.Yellow(7));
            Assert.Null(ball.Superview);
        }

        [Fact]
        public void TheDrawTakesTheRulesCountOfBallsFromTheirRangesWithoutRepeats()
        {
            // 5 main balls from 1–10 and 1 extra ball from 1–3.
            var rule = new GameRule { UUID = "Small", MaxMainPoolBalls = 5, MaxMainPool = 10, MaxYellowPoolBalls = 1, MaxYellowPool = 3 };
            var draw = Draw(rule, shuffles: 7, volume: 2);
            // All three flags start true; after five main balls the first two turn false, the
            // third stays true, and passing true reads the third as false.
            Assert.Equal(new[] { true, true, true }, draw.CheckIfGameBallAreEmptyAsync(null, false).Result);

            for (int i = 0; i < 5; i++)
                draw.DrawBall();
            Assert.Equal(5, draw.MainBallPlay.Select(b => b.Number).Distinct().Count(n => n >= 1 && n <= 10));
            Assert.Equal("after 7 shuffle(s)", draw.Message.Substring(draw.Message.IndexOf("after")));
            // A volume of 2 is passed through as it is.
            Assert.Equal("Sounds/Spin.mp3 at volume 2", AVAudioPlayer.Played.Last());
            Assert.Equal(new[] { false, false, true }, draw.CheckIfGameBallAreEmptyAsync(null, false).Result);
            Assert.False(draw.CheckIfGameBallAreEmptyAsync(null, true).Result[2]);

            draw.DrawBall();
            Assert.InRange(draw.MegaBallPlay.Single().Number, 1, 3);
            Assert.True(draw.CheckIfAllBallsPicked());
            Assert.False(draw.CanDraw);
            // 10 + 3 balls less the 6 drawn leaves 7 in the bag.
            Assert.Equal(10 + 3 - 6, draw.BallsBag.Count);

            // A draw after every ball is picked adds nothing, so six balls remain.
            draw.DrawBall();
            Assert.Equal("All balls are drawn: the pool is closed", draw.Message);
            Assert.Equal(6, draw.ShuffledBalls.Count);

            // A pool with fewer numbers than a line takes runs empty
            draw = Draw(new GameRule { UUID = "Tiny", MaxMainPoolBalls = 5, MaxMainPool = 3 });
            // Four draws from a three-ball pool give the three balls and then the empty message.
            for (int i = 0; i < 4; i++)
                draw.DrawBall();
            Assert.Equal("The ball pool is empty", draw.Message);
            Assert.Equal(new[] { 1, 2, 3 }, draw.ShuffledBalls.Select(b => b.Number).OrderBy(n => n));

            // Daily Derby draws its horses, which its rule counts apart from the main balls
            draw = Draw(LotteryBox.Data.PlatformStore.StandardGameRule((int)LotteryBox.Data.Enums.GameType.None));
            // Four draws give three distinct numbers from 1–12 and then the closed message.
            for (int i = 0; i < 4; i++)
                draw.DrawBall();
            Assert.Equal("All balls are drawn: the pool is closed", draw.Message);
            Assert.Equal(3, draw.ShuffledBalls.Select(b => b.Number).Distinct().Count(n => n >= 1 && n <= 12));
        }

        [Fact]
        public void ASoundPlayedWhenAnotherEndsAndMusicStartedAgainLeaveNoOtherPlayerGoing()
        {
            var audio = new LotteryBox.iOS.Services.AudioService();
            var finished = 0;
            // The handler plays a second sound only on its first call; a count of 2 shows it ran
            // for both sounds before Play returned.
            audio.OnFinishedPlaying = () => { if (finished++ == 0) audio.Play("Sounds/Save.mp3", 1); };
            audio.Play("Sounds/Click.mp3", 1);
            Assert.Equal(2, finished);

            var music = new LotteryBox.iOS.Services.GameAudioManager();
            // Reflection reads the private player field so each player can be checked.
            var playing = typeof(LotteryBox.iOS.Services.GameAudioManager).GetField("backgroundMusic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            music.PlayBackgroundMusic("Sounds/Theme.mp3");
            var first = (AVAudioPlayer)playing.GetValue(music);
            // Turning music on starts a new player and stops the first one.
            music.MusicOn = true;
            Assert.False(first.Playing);
            Assert.True(((AVAudioPlayer)playing.GetValue(music)).Playing);
        }

        [Fact]
        public void ASettingsOptionIsAppliedAloneAndKeptAndTheDefaultComesBackWhenNoneIs()
        {
            AppHost.NewDataFolder();
            var shuffle = (AudioSettingsOptionsPageViewModel)new ShuffleSettingsPageViewModel().ShuffleBag[0].Items[0];
            // Choosing option 3 applies it alone and sets 7 shuffles.
            shuffle.SelectedItem = shuffle.ItemBag[3];
            Assert.Equal(new[] { false, false, false, true }, shuffle.ItemBag.Select(o => o.IsApplied));
            Assert.Equal(7, AudioSettings.Settings.NumberOfShuffles);

            // Removing the only applied option applies option 0 again, which means 1 shuffle.
            shuffle.ItemBag[3].IsApplied = false;
            Assert.True(shuffle.ItemBag[0].IsApplied);
            Assert.Equal(1, AudioSettings.Settings.NumberOfShuffles);

            var sound = (AudioSettingsOptionsPageViewModel)new SpinSoundSettingsPageViewModel().SpinSoundBag[0].Items[0];
            // Option 2 is applied by default.
            Assert.True(sound.ItemBag[2].IsApplied);
            sound.SelectedItem = sound.ItemBag[1];
            // Option 1 sets a volume of 0.65.
            Assert.Equal(0.65f, AudioSettings.Settings.SpinVolume);
            // A new page view model reads the kept choice back as applied.
            Assert.True(((AudioSettingsOptionsPageViewModel)new SpinSoundSettingsPageViewModel().SpinSoundBag[0].Items[0]).ItemBag[1].IsApplied);
        }
    }
}
