/*
 * Holds an action with its order id, status and run number, and runs the action on the thread
 * pool, storing the resulting task in TaskValue.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace App.Billing
{
    class BackgroundJob
    {
        int orderId;
        Action action;
        Task taskValue;
        ViewMode2 status;
        int runNumber;
        public int OrderId { get => orderId; set => orderId = value; }
        public Action Action { get => action; set => action = value; }
        public Task TaskValue { get => taskValue; set => taskValue = value; }
        public ViewMode2 Status
        {
            get => status;
            set => status = value;
        }
        public int RunNumber { get => runNumber; set => runNumber = value; }
        public void Start(CancellationToken cancellationToken)
        {
            // The token only prevents a start that has not yet begun; it does not interrupt an
            // action already running.
            TaskValue = Task.Run(Action, cancellationToken);
        }

        /// <summary>
        /// No token is passed, and TaskValue holds the continuation task, which runs after the
        /// action ends whether it succeeded, faulted or was cancelled.
        /// </summary>
        public void StartWithContinuation(Action continuationAction)
        {
            TaskValue = Task.Run(Action).ContinueWith(task => continuationAction?.Invoke());
        }
    }
}
