// Stand-in for Xamarin.iOS's BackgroundTasks: the scheduler keeps the launch handlers that the app registers and the
// requests that it submits (one per identifier). iOS runs a submitted task some time later; here RunPending (the text
// device's `refresh` command) runs each submitted request's handler at once. Until the handler's task calls
// SetTaskCompleted, the task counts as work in flight on the calling thread's SynchronizationContext (the device's
// main loop), so the device waits for it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Foundation;

namespace BackgroundTasks
{
    public class BGTask : NSObject
    {
        SynchronizationContext context;
        int completed;

        public string Identifier { get; internal set; }
        public Action ExpirationHandler { get; set; }

        internal void Started(SynchronizationContext current)
        {
            context = current;
            context?.OperationStarted();
        }

        public void SetTaskCompleted(bool success)
        {
            if (Interlocked.Exchange(ref completed, 1) == 0) context?.OperationCompleted();
        }
    }

    public class BGAppRefreshTask : BGTask { }

    public abstract class BGTaskRequest : NSObject
    {
        protected BGTaskRequest(string identifier) { Identifier = identifier; }

        public string Identifier { get; }
        public NSDate EarliestBeginDate { get; set; }
    }

    public class BGAppRefreshTaskRequest : BGTaskRequest
    {
        public BGAppRefreshTaskRequest(string identifier) : base(identifier) { }
    }

    public class BGTaskScheduler : NSObject
    {
        readonly Dictionary<string, Action<BGTask>> handlers = new Dictionary<string, Action<BGTask>>();
        readonly Dictionary<string, BGTaskRequest> requests = new Dictionary<string, BGTaskRequest>();

        public static BGTaskScheduler Shared { get; } = new BGTaskScheduler();

        public bool Register(string identifier, object queue, Action<BGTask> launchHandler)
        {
            lock (handlers) handlers[identifier] = launchHandler;
            return true;
        }

        public bool Submit(BGTaskRequest taskRequest, out NSError error)
        {
            lock (handlers)
            {
                error = handlers.ContainsKey(taskRequest.Identifier) ? null : new NSError("BGTaskSchedulerErrorDomain", 3, "No launch handler is registered for " + taskRequest.Identifier);
                if (error == null) requests[taskRequest.Identifier] = taskRequest;
            }
            return error == null;
        }

        /// <summary>Runs the submitted requests' tasks now; gives how many ran</summary>
        public int RunPending()
        {
            List<(BGTaskRequest request, Action<BGTask> handler)> due;
            lock (handlers)
            {
                due = requests.Values.Select(r => (r, handlers[r.Identifier])).ToList();
                requests.Clear();
            }
            foreach (var (request, handler) in due)
            {
                var task = request is BGAppRefreshTaskRequest ? new BGAppRefreshTask() : new BGTask();
                task.Identifier = request.Identifier;
                task.Started(SynchronizationContext.Current);
                handler(task);
            }
            return due.Count;
        }
    }
}
