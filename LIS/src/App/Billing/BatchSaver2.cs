/*
 * Saves integer items in batches behind a splash screen and reports progress and results through
 * events. SaveItems shows the splash, stores the selector and starts a background pipeline. The
 * items are queued in groups, writerCount workers pass each group through the selector into a
 * bounded queue, and one consumer records each result and raises BatchSaved. When the pipeline
 * ends, OnPipelineFinished runs on the caller's synchronization context and raises SaveCompleted
 * or SaveFailed with every recorded item.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing {
    internal class BatchSaver2 {
        /// <summary>
        /// Only the single consumer task adds to this list. Nothing clears it, so a later SaveItems
        /// call on the same instance keeps the items from earlier calls.
        /// </summary>
        private readonly List<int> savedItems;

        private readonly Form ownerForm;

        private readonly int batchSize;

        private readonly int writerCount;

        private Func<IEnumerable<int>, IEnumerable<int>> transform;

        private readonly string splashCaption = LIS.Properties.Resources.SavingChanges;

        private readonly string splashDescription = ResourceStrings.GetString2(145943);

        public BatchSaver2(Form form, int batchSize = 100, string caption = null, string description = null, int writerCount = 1) {
            savedItems = new List<int>();
            ownerForm = form;
            this.batchSize = batchSize;
            if (!string.IsNullOrEmpty(caption)) {
                splashCaption = caption;
            }

            if (!string.IsNullOrEmpty(description)) {
                splashDescription = description;
            }

            // A count of zero or less would start no writer tasks, so it is rejected here.
            if (writerCount <= 0) {
                throw new Exception(ResourceStrings.GetString2(145964));
            }

            this.writerCount = writerCount;
        }

        public event EventHandler<BatchCompletedEventArgs> BatchSaved;

        public event EventHandler<BatchCompletedEventArgs> SaveCompleted;

        public event EventHandler<BatchCompletedEventArgs> SaveFailed;

        public void SaveItems(ICollection<int> items, Func<IEnumerable<int>, IEnumerable<int>> selector) {
            ShowProgress(items.Count);
            transform = selector;
            // FromCurrentSynchronizationContext needs a current context, so this must be called
            // from a thread that has one, such as the form's UI thread; the completion handlers
            // then run there.
            var task = StartPipeline(items).ContinueWith(OnPipelineFinished, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private Task StartPipeline(IEnumerable<int> items) {
            var task = Task.Run(() => {
                var blockingCollection = SplitItems(items);
                // The limit of 500 chunks makes writers block on Add while the consumer falls
                // behind.
                var blockingCollection2 = new BlockingCollection<IList<int>>(500);
                var task2 = Task.Run(() => {
                    try {
                        foreach (var chunk in blockingCollection2.GetConsumingEnumerable()) {
                            HandleChunk(chunk);
                        }
                    } catch {
                        blockingCollection2.CompleteAdding();
                        throw;
                    }
                });

                // With writerCount 3, three workers take groups from one shared queue, so chunks
                // can reach HandleChunk in a different order from the input.
                Task.WaitAll(Enumerable.Range(0, writerCount).Select(_ => {
                    return Task.Run(() => {
                        foreach (var part in blockingCollection.GetConsumingEnumerable()) {
                            var enumerable = transform(part);
                            blockingCollection2.Add(enumerable.ToList());
                        }
                    });
                }).ToArray());

                // The output queue is closed only after all writers finish, which ends the
                // consumer's loop; Wait then passes any consumer failure on to the pipeline task.
                blockingCollection2.CompleteAdding();
                task2.Wait();
            });

            return task;
        }

        private void HandleChunk(IList<int> items) {
            // This runs on the consumer task, so BatchSaved handlers are called off the UI thread.
            savedItems.AddRange(items);
            SplashHelper.ResetSplash();
            var eh = BatchSaved;
            eh?.Invoke(this, new BatchCompletedEventArgs(items));
        }

        private BlockingCollection<IEnumerable<int>> SplitItems(IEnumerable<int> items) {
            var blockingCollection = new BlockingCollection<IEnumerable<int>>();

            foreach (var item in items.Split(batchSize).Select(x => x)) {
                blockingCollection.Add(item);
            }

            blockingCollection.CompleteAdding();

            return blockingCollection;
        }

        private void OnSaveCompleted(Task saveTask) {
            SplashHelper.CloseSplash(true);
            var eh = SaveCompleted;
            eh?.Invoke(this, new BatchCompletedEventArgs(savedItems));
        }

        private void OnSaveFailed(Task saveTask) {
            SplashHelper.CloseSplash(true);
            var eh = SaveFailed;
            eh?.Invoke(this, new BatchCompletedEventArgs(savedItems));
            InvokeOnForm(() => {
                var message = ResourceStrings.GetString2(391250);
                LISLogger.WriteErrorLog(saveTask.Exception, message);
            });
        }

        private void ShowProgress(int total) {
            SplashHelper.ShowSplashForm(ownerForm, true, true, splashCaption, splashDescription, false, false, ParentFormState.Locked);
            SplashHelper.SetProgressRange(batchSize, total);
        }

        private void InvokeOnForm(Action action) {
            var result = ownerForm.Invoke(action);
        }

        private void OnPipelineFinished(Task saveTask) {
            if (saveTask.IsFaulted) {
                OnSaveFailed(saveTask);
            }

            // IsCompleted is also true for a faulted task, so it is checked only when the task
            // did not fail.
            else if (saveTask.IsCompleted) {
                OnSaveCompleted(saveTask);
            }
        }
    }
}
