/*
 * Fakes CloudKit with one JSON file per record type in a new temp folder, points the app at it
 * through the LOTTERYBOX_CLOUDKIT_DIR environment variable, and checks what the screens, readers,
 * agents and services return and what lands in the SQLite store. CloudKitRecords builds the
 * folder, and AddRecords appends to a file during a test to stand for a draw published later. Some
 * tests go through the text device, and others call reader, agent and service classes directly.
 * Dispose clears the variable after each test, so a test never reads the folder an earlier test
 * made.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using LotteryBox.Agents;
using LotteryBox.Agents.CloudKit;
using LotteryBox.Data.Models;
using LotteryBox.iOS.CloudKit;
using LotteryBox.Models;
using LotteryBox.Services;
using SQLite;
using Xunit;

namespace LotteryBox.Tests
{
    public class ResultsTests : IDisposable
    {
        /// <summary>A new CloudKit records folder holding these records, one file per record type</summary>
        internal static string CloudKitRecords(params (string type, object[] records)[] files)
        {
            // A GUID per call gives each test its own folder, so files from other tests never mix
            // in.
            var dir = Path.Combine(Path.GetTempPath(), "lotterybox-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var (type, records) in files) AddRecords(dir, type, records);
            Environment.SetEnvironmentVariable("LOTTERYBOX_CLOUDKIT_DIR", dir);
            return dir;
        }

        static void AddRecords(string dir, string type, params object[] records)
        {
            var file = Path.Combine(dir, type + ".json");
            // The existing array is read back and the new records are added to its end, so
            // repeated calls for one type keep the earlier records; a missing file starts empty.
            var all = File.Exists(file) ? JsonSerializer.Deserialize<object[]>(File.ReadAllText(file)) : new object[0];
            File.WriteAllText(file, JsonSerializer.Serialize(all.Concat(records)));
        }

        /// <summary>
        /// Needs at least six balls: indexes 0–4 are the main balls and index 5 the extra ball, and
        /// the date gets a midnight UTC time.
        /// </summary>
        internal static object Powerball(string date, params int[] balls) => new
        {
            Ball1 = balls[0], Ball2 = balls[1], Ball3 = balls[2], Ball4 = balls[3], Ball5 = balls[4], Powerball = balls[5], DrawDate = date + "T00:00:00Z"
        };

        /// <summary>
        /// Same shape as Powerball, but the sixth ball is written as MegaBall.
        /// </summary>
        static object MegaMillions(string date, params int[] balls) => new
        {
            Ball1 = balls[0], Ball2 = balls[1], Ball3 = balls[2], Ball4 = balls[3], Ball5 = balls[4], MegaBall = balls[5], DrawDate = date + "T00:00:00Z"
        };

        /// <summary>
        /// The draws are out of date order; the screen is expected to sort them newest first and
        /// the reader oldest first.
        /// </summary>
        static readonly object[] PowerballDraws =
        {
            Powerball("2024-01-03", 3, 11, 22, 40, 61, 9),
            Powerball("2024-01-06", 5, 14, 27, 33, 68, 2),
            Powerball("2024-01-01", 1, 8, 19, 45, 50, 17),
        };

        /// <summary>The rows the app stored (read from its file: the test thread is the device's main thread)</summary>
        static int Stored<T>() where T : new()
        {
            // Opens the store file on its own connection and disposes it after counting.
            using (var db = AppHost.StoreFile())
                return db.Table<T>().Count();
        }

        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it.
        /// </summary>
        public void Dispose() => Environment.SetEnvironmentVariable("LOTTERYBOX_CLOUDKIT_DIR", null);

        [Fact]
        public void ResultsShowTheChosenGamesDrawsNewestFirstAndStoreThem()
        {
            // Two record types let the test check that switching games shows the other game's
            // draws.
            CloudKitRecords(("PowerballHistory", PowerballDraws),
                ("MegaMillionsHistory", new[] { MegaMillions("2024-01-02", 7, 12, 30, 44, 66, 21), MegaMillions("2024-01-05", 2, 9, 15, 52, 70, 4) }));
            var device = AppHost.Start(out _);

            Assert.Contains("[Results]", device.Do("tap Results"));
            var screen = device.Do("pick GamePicker Powerball");

            Assert.Contains("list PastResultsList: 3 rows", screen);
            // Rows are newest first, with the date and each ball joined by " · ".
            Assert.Contains("0. 2024-01-06 · 5 · 14 · 27 · 33 · 68 · 2\n  1. 2024-01-03 · 3 · 11 · 22 · 40 · 61 · 9\n  2. 2024-01-01", screen);
            // Showing the results also stored all three draws.
            Assert.Equal(3, Stored<CloudKitPowerballPastResult>());
            Assert.Contains("0. 2024-01-05 · 2 · 9 · 15 · 52 · 70 · 4", device.Do("pick GamePicker Mega Millions"));
        }

        [Fact]
        public void TheBackgroundRefreshStoresTheNewDrawThatTheResultsThenShow()
        {
            var records = CloudKitRecords(("PowerballHistory", PowerballDraws));
            var device = AppHost.Start(out _);
            device.Do("tap Results");
            device.Do("pick GamePicker Powerball");
            // Added after the list first loaded, so only the refresh can pick it up.
            AddRecords(records, "PowerballHistory", Powerball("2024-01-08", 6, 16, 26, 36, 66, 6));
            // One record carries every ball field the four other record types read, so the same
            // object serves each of them.
            var draw = new { Ball1 = 1, Ball2 = 2, Ball3 = 3, Ball4 = 4, Ball5 = 5, MegaBall = 6, LuckyBall = 6, MegaBall1 = 6, MegaBall2 = 7, DrawDate = "2024-01-08T00:00:00Z" };
            foreach (var type in new[] { "MegaMillionsHistory", "MissouriShowMeCashHistory", "LuckyForLifeHistory", "EuroJackpotHistory" })
                AddRecords(records, type, draw);

            Assert.DoesNotContain("!!", device.Do("refresh"));
            // After the refresh, each of the four other games has its single draw stored.
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Stored<CloudKitMegaMillionsPastResult>(), Stored<CloudKitMissouriShowMeCashPastResult>(),
                Stored<CloudKitLuckyForLifePastResult>(), Stored<CloudKitEuroJackpotPastResult>() });
            // Switching away and back makes the list load again, so it now shows the fourth draw
            // at the top.
            device.Do("pick GamePicker Mega Millions");
            var screen = device.Do("pick GamePicker Powerball");

            Assert.Contains("list PastResultsList: 4 rows", screen);
            Assert.Contains("0. 2024-01-08 · 6 · 16 · 26 · 36 · 66 · 6", screen);
            Assert.Equal(4, Stored<CloudKitPowerballPastResult>());
        }

        [Fact]
        public void WithNoRecordsTheResultsSayThereAreNone()
        {
            // No files at all, so every game has no records.
            CloudKitRecords();
            var device = AppHost.Start(out _);
            device.Do("tap Results");

            Assert.Contains("There are no past results for this game yet.", device.Do("pick GamePicker Powerball"));
            var screen = device.Do("refresh");
            Assert.DoesNotContain("!!", screen);
            Assert.Contains("list PastResultsList: 0 rows", screen);
        }

        [Fact]
        public async Task ReadersAskForTheDrawsAfterADateAndFollowCursorsThroughEveryBatch()
        {
            // 250 daily draws from a fixed start day; the extra ball cycles 1 to 25 through d % 25
            // + 1.
            CloudKitRecords(("PowerballHistory", PowerballDraws),
                ("MegaMillionsHistory", Enumerable.Range(0, 250).Select(d => MegaMillions(new DateTime(2020, 1, 1).AddDays(d).ToString("yyyy-MM-dd"), 1, 2, 3, 4, 5, d % 25 + 1)).ToArray()));

            // One batch of Powerball draws, oldest first; with a date, only the later draws.
            var all = await new PowerballHistoryCloudKit().GetPowerballHistory(null);
            Assert.Equal(new[] { 1, 3, 6 }, all.Select(r => r.DrawDate.Value.Day));
            // With the middle draw's date only the last draw remains, so a draw on the given date
            // is left out.
            var later = await new PowerballHistoryCloudKit().GetPowerballHistory(new DateTime(2024, 1, 3));
            Assert.Equal(new[] { 6 }, later.Select(r => r.DrawDate.Value.Day));

            // 250 Mega Millions draws come in batches of 100, newest first; with a date, that day's draw.
            var mega = await new MegaMillionsHistoryCloudKit().GetAll();
            // 250 draws come as batches of 100, 100 and 50, and all of them are returned.
            Assert.Equal(250, mega.Count);
            // Newest first, so the first draw is the start day plus 249.
            Assert.Equal(new DateTime(2020, 1, 1).AddDays(249), mega.First().DrawDate);
            Assert.Equal(new DateTime(2020, 1, 11), (await new MegaMillionsHistoryCloudKit().GetAll(new DateTime(2020, 1, 11))).Single().DrawDate);
        }

        [Fact]
        public async Task TheSuperLottoAndCash4LifeReadersAskForTheDrawsAfterADate()
        {
            CloudKitRecords(("CASuperLottoHistory", new[] { MegaMillions("2024-01-03", 1, 2, 3, 4, 5, 6), MegaMillions("2024-01-06", 7, 8, 9, 10, 11, 12) }),
                ("Cash4LifeHistory", new object[] { new { Ball1 = 1, Ball2 = 2, Ball3 = 3, Ball4 = 4, Ball5 = 5, CashBall = 1, DrawDate = "2024-01-06T00:00:00Z" } }));

            // This reader uses the same record shape; the draw on the given date is left out and
            // the later one kept.
            Assert.Equal(new[] { 6 }, (await new CASuperLottoHistoryCloudKit().GetRecordsAsync(new DateTime(2024, 1, 3))).Select(r => r.DrawDate.Day));
            // The only draw falls on the given date, so the same strictly-after rule gives
            // nothing.
            Assert.Empty(await new Cash4LifeHistoryCloudKit().GetRecordsAsync(new DateTime(2024, 1, 6)));
        }

        [Fact]
        public void AFailedRefreshEndsTheBackgroundTask()
        {
            // Only this one record type exists, and the refresh is asserted to return within ten
            // seconds.
            CloudKitRecords(("NewYorkLottoHistory", new[] { new { Ball1 = 1, Ball2 = 2, Ball3 = 3, Ball4 = 4, Ball5 = 5, Ball6 = 6, DrawDate = "2024-01-03T00:00:00Z" } }));
            var device = AppHost.Start(out _);
            var watch = System.Diagnostics.Stopwatch.StartNew();
            device.Do("refresh");
            Assert.InRange(watch.Elapsed.TotalSeconds, 0, 10);
        }

        [Fact]
        public async Task ReadersGiveEveryBatchOnceEachTimeTheyAreAsked()
        {
            // Each record carries the fields all four readers use, so one array serves every type.
            var draws = Enumerable.Range(0, 2001).Select(d => new { Ball1 = 1, Ball2 = 2, Ball3 = 3, Ball4 = 4, Ball5 = 5, Ball6 = 6, Powerball = 7, BonusBall = 8,
                DrawDate = new DateTime(2015, 1, 1).AddDays(d).ToString("yyyy-MM-dd") + "T00:00:00Z" }).ToArray<object>();
            CloudKitRecords(("PowerballHistory", draws), ("NewYorkLottoHistory", draws), ("NorthCarolinaCash5History", draws), ("MissouriShowMeCashHistory", draws));
            var showMeCash = new MissouriShowMeCashHistoryCloudKit();

            // Every reader must return all 2001 records, with no batch dropped or given twice.
            Assert.Equal(new[] { 2001, 2001, 2001, 2001 }, new[] { (await new PowerballHistoryCloudKit().GetPowerballHistory(null)).Count,
                (await new NewYorkLottoHistoryCloudKit().GetNewYorkLottoHistory(null)).Count, (await new NorthCarolinaCash5HistoryCloudKit().GetNorthCarolinaCash5History(null)).Count,
                (await showMeCash.GetMissouriShowMeCashHistory(null)).Count });
            // A second call on the same reader gives 2001 again, not zero or 4002, so the reader
            // starts over each time.
            Assert.Equal(2001, (await showMeCash.GetMissouriShowMeCashHistory(null)).Count);
        }

        [Fact]
        public async Task GamesGiveEachTypesNewestDrawAndAnAddedGameIsSaved()
        {
            // Ball1 equals the game type, so each record shows which type it is.
            object Game(int type, string date) => new { GameType = type, Ball1 = type, Ball2 = 2, Ball3 = 3, Ball4 = 4, Ball5 = 5, DrawDate = date + "T00:00:00Z" };
            var records = CloudKitRecords(("Game", new[] { Game(1, "2024-01-02"), Game(1, "2024-01-05"), Game(2, "2024-01-03") }));
            var games = new GameCloudKit();

            // Asking for one draw per type gives the later of type 1's two draws; type 3 has no
            // records and is left out.
            var draws = await games.GetGameTypePreviousDraws(new[] { 1, 2, 3 }, 1);
            Assert.Equal(new[] { (1, 5), (2, 3) }, draws.Select(g => (g.GameType, g.DrawDate.Day)));
            // Add writes the new game record into the Game file, where its id is found.
            Assert.True(await games.Add(new LotteryBox.Models.GameResultItem(3, null) { id = "game-3", B1 = 9, DrawDate = new DateTime(2024, 1, 4) }));
            Assert.Contains("game-3", File.ReadAllText(Path.Combine(records, "Game.json")));
        }

        [Fact]
        public async Task PowerballLiveResultsShowTheDrawsLoadedThisSessionOrReportAFailedLoad()
        {
            // With no draws loaded this session, loading sets HasErrors.
            var failed = new LotteryBox.ViewModels.PowerballResultsViewModel();
            await failed.LoadResultsAsync();
            Assert.True(failed.HasErrors);

            // This is a shared list on the Status singleton, so the finally clears it for later
            // tests.
            var draws = LotteryBox.Models.Status.Instance.PowerballStore.LiveResultsData;
            draws.Add(new LotteryBox.Models.HistoryItem { GameName = "Powerball" });
            try
            {
                var cached = new LotteryBox.ViewModels.PowerballResultsViewModel();
                await cached.LoadResultsAsync();
                // The view model shows the very draws held in that list.
                Assert.Equal(draws, cached.LiveResultsLineItemBag);
            }
            finally
            {
                draws.Clear();
            }
        }

        [Fact]
        public async Task AFailedFullDownloadOfACaliforniaGameIsReported()
        {
            var store = await AppHost.NewStore();
            // With the table dropped, adding records throws a SQLiteException to the caller.
            await store.CloudKitCAFantasy5PastResultDropTable();
            await Assert.ThrowsAsync<SQLiteException>(() => store.CloudKitCAFantasy5PastResultAddRecord(new() { new CloudKitCAFantasy5PastResult { Id = Guid.NewGuid() } }));
        }

        [Fact]
        public async Task EachGamesCurrentResultIsKeptUnderItsOwnGame()
        {
            var store = await AppHost.NewStore();
            await store.InsertAsync(new CloudKitGame { GameType = Game.Powerball.ToInt(), CloudKitRecordId = "pb", WinningNumbers = "1 2 3 4 5 6" });
            await store.InsertAsync(new CloudKitGame { GameType = Game.NewYorkLotto.ToInt(), CloudKitRecordId = "ny", WinningNumbers = "7 8 9 10 11 12" });
            // Each agent first fetches its own game's row.
            await new PowerballCurrentResultAgent().GetAsync();
            await new NewYorkLottoCurrentResultAgent().GetAsync();

            await store.DeleteAsync(new CloudKitGame { GameType = Game.Powerball.ToInt() });
            // After the game row is deleted, the agent still gives its own game's first ball, "1",
            // and not the other game's "7".
            Assert.Equal("1", (await new PowerballCurrentResultAgent().GetAsync()).BallNumber1);
        }

        [Fact]
        public async Task OnlyDrawsNotYetStoredAreStored()
        {
            var records = CloudKitRecords(("PowerballHistory", PowerballDraws),
                ("MegaMillionsHistory", new[] { MegaMillions("2024-01-02", 7, 12, 30, 44, 66, 21) }));
            var store = await AppHost.NewStore();
            var service = new CloudKitPowerballService();

            // False while nothing is stored, and true once draws are stored.
            Assert.False(await service.OnlyScanNewResults());
            Assert.Equal(3, (await service.UpdatePowerballPastResults()).Count);
            Assert.True(await service.OnlyScanNewResults());
            // A second update with nothing new stores and returns nothing.
            Assert.Empty(await service.UpdatePowerballPastResults());
            AddRecords(records, "PowerballHistory", Powerball("2024-01-08", 6, 16, 26, 36, 66, 6));
            // Only the newly added draw is returned.
            Assert.Equal(8, (await service.UpdatePowerballPastResults()).Single().DrawDate.Value.Day);

            // A draw of a stored date replaces the stored numbers.
            await service.InsertOrReplaceResult(new CloudKitPowerballPastResult { DrawDate = new DateTime(2024, 1, 8), Ball1 = 7, Ball2 = 16, Ball3 = 26, Ball4 = 36, Ball5 = 66, Powerball = 6 });
            var stored = await store.Table<CloudKitPowerballPastResult>().ToListAsync();
            // Still four rows, and that date's row now holds 7 as its first ball.
            Assert.Equal(4, stored.Count);
            Assert.Equal(7, stored.Single(r => r.DrawDate.Value.Day == 8).Ball1);

            // The jackpot agents fetch again from the latest stored day and keep each draw once.
            var agent = new CloudKitMegaMillionsPastResultAgent();
            // One stored draw is returned.
            Assert.Single(await agent.GetPastResultItemsAsync(false));
            AddRecords(records, "MegaMillionsHistory", MegaMillions("2024-01-05", 2, 9, 15, 52, 70, 4));
            Assert.Equal(2, (await agent.GetPastResultItemsAsync(false)).Count);
            // The table holds 2 rows and not 3, so refetching the latest stored day does not add
            // it again.
            Assert.Equal(2, await store.Table<CloudKitMegaMillionsPastResult>().CountAsync());
        }

        [Fact]
        public async Task ACaliforniaDrawShowsEachValueOnceWithItsLabelAndTheDrawDate()
        {
            var store = await AppHost.NewStore();
            // The expected text uses the offset's default string form.
            var date = DateTimeOffset.UtcNow;
            await store.CloudKitCADailyDerbyPastResultCreateTable();
            await store.CloudKitCADailyDerbyPastResultAddRecord(new() { new CloudKitCADailyDerbyPastResult { Id = Guid.NewGuid(), DrawDate = date, DrawNumber = "101",
                Horse1 = "3", Horse2 = "7", Horse3 = "11", First8 = "f8", Second8 = "s8", Third8 = "t8", PowerUp = "2", PowerUp8 = "p8", Bonus = "b", Bonus8 = "b8", BonusMultiplier = "x3" } });
            await store.CloudKitCAFantasy5PastResultCreateTable();
            await store.CloudKitCAFantasy5PastResultAddRecord(new() { new CloudKitCAFantasy5PastResult { Id = Guid.NewGuid(), DrawDate = date, DrawNumber = "102",
                Ball1 = "1", Ball2 = "2", Ball3 = "3", Ball4 = "4", Ball5 = "5", First8 = "f8", Second8 = "s8", Third8 = "t8", Fourth8 = "r8", Fifth8 = "v8", PowerUp8 = "p8" } });

            var derby = (await new CloudKitCADailyDerbyPastResultAgent().GetPastResult(false)).Single();
            // Each horse is followed by its place value, then the labeled PowerUp, Bonus and
            // multiplier parts, then the draw date.
            Assert.Equal($"Draw: 101 3 f8 7 s8 11 t8 PowerUp: 2 p8 Bonus: b b8 Bonus Multiplier: x3 draw date {date}", derby.Content);
            var fantasy5 = (await new CloudKitCAFantasy5PastResultAgent().GetPastResult(false)).Single();
            // Each ball is followed by its place value, and PowerUp shows only its p8 value.
            Assert.Equal($"Draw: 102 1 f8 2 s8 3 t8 4 r8 5 v8 PowerUp: p8 draw date {date}", fantasy5.Content);
        }
    }
}
