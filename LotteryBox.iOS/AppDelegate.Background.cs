using System;
using BackgroundTasks;
using CloudKit;
using Foundation;

namespace LotteryBox.iOS
{
    public partial class AppDelegate
    {
        /// <summary>The background refresh that fetches the games' new results</summary>
        public const string RefreshTaskIdentifier = "com.lotterybox.results.refresh";

        /// <summary>The private database of the CloudKit container</summary>
        public CKDatabase PrivateDatabase => CKContainer.DefaultContainer.PrivateCloudDatabase;

        void RegisterBackgroundRefresh()
        {
            // BGTaskScheduler needs the handler registered before the app finishes launching, and
            // each launch may register an identifier only once.
            BGTaskScheduler.Shared.Register(RefreshTaskIdentifier, null, task => HandleAppRefresh((BGAppRefreshTask)task));
            ScheduleAppRefresh();
        }

        void ScheduleAppRefresh()
        {
            // The system starts the refresh no earlier than 15 minutes from now, possibly much
            // later.
            var request = new BGAppRefreshTaskRequest(RefreshTaskIdentifier) { EarliestBeginDate = (NSDate)DateTime.Now.AddMinutes(15) };
            if (!BGTaskScheduler.Shared.Submit(request, out var error))
                Console.WriteLine("Could not schedule the results refresh: {0}", error);
        }

        /// <summary>Schedules the next refresh, then fetches the new results; the task ends when they are stored</summary>
        void HandleAppRefresh(BGAppRefreshTask task)
        {
            // Rescheduled before any work so the next refresh is queued even if this run fails or
            // expires, since each request runs once.
            ScheduleAppRefresh();
            var operations = new Operations(new GameServer());
            task.ExpirationHandler = operations.CancelOperations;
            operations.PostsFetched += (sender, e) => e.Task.SetTaskCompleted(true);
            operations.FetchLatestGames(task);
        }
    }
}
