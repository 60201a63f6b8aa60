using LinqKit;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
namespace LIS.Express.Forms.Results;

/// <summary>
/// This is a better setup for LoadData.
/// We read data in the background and then produce on a separate thread. 
/// The produce is asyncronous and has two threads on the receiving end loading the TResult class
/// </summary>
/// <typeparam name="T"></typeparam>
public class LoadDataManager<T> : IDisposable
{
    /// <summary>
    /// LoadDataComplete
    /// </summary>
    public event EventHandler<T> OnProcess;

    bool _disposed = false;
    Expression<Func<IEnumerable<int>, T>> _bulkLoader;
    readonly int _batchSize;
    readonly BlockingCollection<IdBatch> _requestForLoading;

    readonly Object _syncLock = new();

    readonly CancellationToken _cancellationToken;

    /// <summary>
    /// Constructor for LoadDataManager
    /// </summary>
    /// <param name="bulkLoader"></param>
    /// <param name="batchSize">How many ids to load in the expression at once.</param>
    public LoadDataManager(Expression<Func<IEnumerable<int>, T>> bulkLoader, int batchSize, CancellationToken cancellationToken)
    {
        _bulkLoader = bulkLoader;
        // A batch size of zero falls back to 10. Negative values are passed on to Split unchanged.
        _batchSize = batchSize == 0 ? 10 : batchSize;
        //Initialize the loading collection
        _requestForLoading = new BlockingCollection<IdBatch>();
        _cancellationToken = cancellationToken;
        // The queue consumer starts inside the constructor, so _requestForLoading and
        // _cancellationToken have to be set before this call.
        Start();

    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
        if (_disposed) return;

        // The flag is set first so that a second Dispose call returns before it reaches the
        // already disposed collection.
        _disposed = true;
        _bulkLoader = null;
        //Trigger the blocking collections to cancel their adding through CompleteAdding() and then call dispose
        _requestForLoading?.CompleteAdding();
        _requestForLoading?.Dispose();
    }

    /// <summary>
    /// AddToLoad
    /// </summary>
    /// <param name="ids"></param>
    public void AddToLoad(IEnumerable<int> ids)
    {
        //If anything is already queued up to load we don't want to add that to the pool again as it could be recalled to another queue already..    
        var existingIds = _requestForLoading.SelectMany(s => s.Ids);
        // Ids already waiting in a queued batch are dropped. The check runs before the lock, so a
        // batch taken or added at the same moment is not seen here.
        var newList = ids.Except(existingIds).ToList();

        lock (_syncLock)
        {
            // Splitting happens under the lock so a priority request cannot edit batches while
            // they are being added. For example, 25 ids with a batch size of 10 give batches of
            // 10, 10 and 5.
            foreach (IEnumerable<int> idSet in newList.Split(_batchSize))
            {
                _requestForLoading.Add(new IdBatch(idSet), _cancellationToken);
            }
        }
    }

    /// <summary>
    /// This allows us to push to the top of the loading queue from the outside. 
    /// We need to be careful if the chunk being processed already. We will lock the item in the queue so that if
    /// both want to update it's data they don't try to. 
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="cancellationToken"></param>
    public async Task AddToLoadWithPriority(IEnumerable<int> ids, CancellationToken cancellationToken)
    {
        try
        {
            var newList = ids.ToList(); ;
            //If we already are loading one of the requested items, we want to need to remove it from the current chain of events so we get is as soon as possible..        
            lock (_syncLock)
            {
                foreach (var element in newList)
                {
                    // Only the first batch holding the id is changed. AddToLoad skips ids already
                    // queued, but there is a window between its check and the add.
                    var existingChunk = _requestForLoading.FirstOrDefault(s => s.Ids.Contains(element));
                    if (existingChunk == null)
                        continue;
                    // This changes the list inside a batch still sitting in the queue, which is
                    // why it runs under the same lock the consumer takes before reading a batch.
                    existingChunk.Ids.Remove(element);
                }
            }

            // The priority ids go through a separate pipeline with its own two loaders instead of
            // the shared queue, so they do not wait behind batches already queued.
            await AddToLoad(newList, cancellationToken);
        }
        catch (OperationCanceledException)
        {
            //Don't log anything, we decided to give up on the load data.
        }
    }

    private void Start()
    {

        // Task.Run does not throw on a cancelled token here. It returns a cancelled task that is
        // not awaited.
        try
        {
            //Start the first task that will build the expression for loading the data
            Task buildExpression = Task.Run(BuildExpression, _cancellationToken);
        }
        catch (OperationCanceledException)
        {
            //Don't log anything as we want to shut down the operation
        }
    }

    private Task AddToLoad(IEnumerable<int> ids, CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            {
                //Create a blocking collection to handle the splitting up of work to perform in multiple places                
                using (var loadData = new BlockingCollection<IEnumerable<int>>())
                {
                    // Each priority call makes its own local queue. Because CompleteAdding runs
                    // right after filling it, the two loaders stop once it is empty.
                    foreach (var idSet in ids.Split(_batchSize))
                    {
                        loadData.Add(idSet, cancellationToken);
                    }
                    //Tell the blocking collection we are done taking input 
                    loadData.CompleteAdding();

                    //Loop from 1-2 to create our threads for splitting up the work
                    using (var loadDataPipe = new BlockingCollection<T>())
                    {
                        var getValues = Task.Run(() =>
                        {
                            //Loop through the blocking collection while we wait for the load thread to complete adding our objects
                            foreach (var batchOfObjects in loadDataPipe.GetConsumingEnumerable(cancellationToken))
                            {
                                // OnProcess runs on a pool thread, not on the screen thread, so
                                // handlers have to marshal any control updates themselves.
                                OnProcess?.Invoke(this, batchOfObjects);
                            }
                        }, cancellationToken);
                        // Two loaders take id sets from the same collection. Their results can
                        // reach OnProcess in any order.
                        var tasks = Enumerable.Range(0, 2).Select(i => Task.Run(() =>
                        {
                            //Loop through the blocking collection while we wait for the parent thread to complete adding our ids
                            foreach (var idSet in loadData.GetConsumingEnumerable(cancellationToken))
                            {
                                try
                                {
                                    //Use the Invoke method provided by LinqKit to invoke the LoadExpression
                                    var dataToLoad = _bulkLoader.Invoke(idSet);
                                    // A loader that throws is logged and skipped, so OnProcess
                                    // only receives the batches that loaded successfully.
                                    loadDataPipe.Add(dataToLoad, cancellationToken);
                                }
                                catch (Exception ex)
                                {
                                    LISLogger.WriteErrorLog(ex);
                                }
                            }
                        }, cancellationToken)).ToArray();

                        // Wait for all tasks to complete before the using block disposes loadDataPipe.
                        Task.WaitAll(tasks, cancellationToken);

                        //Make sure we are done consuming and we tell the receiving thread they are done as well
                        loadDataPipe.CompleteAdding();

                        //Wait for the receiving thread to tell us all the data has been completed.
                        getValues.Wait(cancellationToken);
                    }
                }
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Build the expression that will recieve all the object in _requestForLoading and build more expression to send back to the other thread
    /// One thread is recieving chunks of Ids to load and another thread is loading those chunks.
    /// </summary>
    private async Task BuildExpression()
    {
        // The inner consumer ends only when _requestForLoading is completed or the token is
        // cancelled. After that, the loop starts the pipeline over again.
        while (true)
        {
            using (var loadDataPipe = new BlockingCollection<T>())
            {
                var getValues = Task.Run(() =>
                {
                    //Loop through the blocking collection while we wait for the load thread to complete adding our objects
                    foreach (var batchOfObjects in loadDataPipe.GetConsumingEnumerable(_cancellationToken))
                    {
                        OnProcess?.Invoke(this, batchOfObjects);
                    }
                }, _cancellationToken);
                //Create the thread that loads the data
                var tasks = Enumerable.Range(0, 1).Select(i => Task.Run(() =>
                {
                    //Loop through the requestForLoading and take the Ids to load data.
                    //Lock the queue item so any update to the ids being imported goes in the current result

                    //Loop through the blocking collection while we wait for the parent thread to complete adding our ids

                    foreach (var loadData in _requestForLoading.GetConsumingEnumerable(_cancellationToken))
                    {
                        // Holding the lock across the load keeps AddToLoadWithPriority from
                        // removing ids out of this batch's list while it is being passed to the
                        // loader.
                        lock (_syncLock)
                        {
                            //We only want to look at this part of the queue if it hasn't been loaded and there is ids inside it because we could have removed the ids while waiting in the queue.
                            if (loadData.IsLoaded || !loadData.Ids.Any()) continue;
                            try
                            {
                                //Use the Invoke method provided by LinqKit to invoke the LoadExpression
                                var dataToLoad = _bulkLoader.Invoke(loadData.Ids);
                                loadDataPipe.Add(dataToLoad, _cancellationToken);
                            }
                            catch (Exception ex)
                            {
                                LISLogger.WriteErrorLog(ex);
                            }
                        }
                    }
                }, _cancellationToken)).ToArray();
                //Wait for the build expressions to be done
                Task.WaitAll(tasks, _cancellationToken);

                //Make sure we are done consuming and we tell the receiving thread we are done
                loadDataPipe.CompleteAdding();

                //Wait for the recieving thread to tell us all the data has been completed.
                getValues.Wait(_cancellationToken);
            }

        }
    }


    private class IdBatch
    {
        /// <summary>
        /// The list can be changed after the batch is built. AddToLoadWithPriority removes ids from
        /// it under _syncLock.
        /// </summary>
        readonly List<int> _ids;

        bool _isLoaded;

        public IdBatch(IEnumerable<int> ids)
        {
            _ids = ids.ToList();
        }

        public List<int> Ids
        {
            get { return _ids; }
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
            set { _isLoaded = value; }
        }
    }
}
