/*
 * Keeps an in-memory list of active lab tests and publishes filtered, projected views of it
 * through ItemsChanged. Each public call queues its criteria change and then a search, and one
 * queue loop runs the queued steps in order, with slow steps on the thread pool. A search narrows
 * the cached tests by the current text filter and, when enabled, by the client's common test IDs.
 * The event carries the result and the index of the row that exactly matches the search text.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
  internal class TestCatalogCache
  {
    private List<int> _commonTestIdList;
    private List<LabTest> _commonlyUsedTestsCollection;
    private Func<Test, bool> _includeSearchFilter;
    private int _panelId;
    private bool _isPanelOnly;
    private bool _isProcessingQueue;
    private List<Test> _allTests = new List<Test>();
    private readonly ConcurrentQueue<WorkItem> _actionQueue = new ConcurrentQueue<WorkItem>();
    /// <summary>
    /// Hidden keeps getCommonlyUsedTestIndex at -1 until a search by code, name or alternate name
    /// picks a matching mode.
    /// </summary>
    private DisplayMode _commonlyUsedTestsCollectionType = DisplayMode.Hidden;
    private string _testCodeAndRefLabSearch = string.Empty;

    /// <summary>
    /// The first event, if the load succeeds, lists every active test unfiltered, with index -1
    /// because the mode starts Hidden.
    /// </summary>
    public TestCatalogCache()
    {
      EnqueueAction(LoadAllTests, true);
      PerformSearch();
    }

    public void LoadByCode(string code)
    {
      EnqueueAction(() =>
      {
        _commonlyUsedTestsCollectionType = DisplayMode.Compact;
        _testCodeAndRefLabSearch = code;
        // The filter tests for a substring, while the reported index needs an exact code match, so
        // a row can be listed without being selected.
        _includeSearchFilter = string.IsNullOrEmpty(code) ? null : (t => t.Code.Contains(code));
      }, true);
      PerformSearch();
    }

    public void LoadByName(string name)
    {
      EnqueueAction(() =>
      {
        _commonlyUsedTestsCollectionType = DisplayMode.Standard;
        _testCodeAndRefLabSearch = name;
        _includeSearchFilter = string.IsNullOrEmpty(name) ? null : (t => t.Name.Contains(name));
      }, true);
      PerformSearch();
    }

    public void LoadByAlternateName(string alternateName)
    {
      EnqueueAction(() =>
      {
        _commonlyUsedTestsCollectionType = DisplayMode.Expanded;
        _testCodeAndRefLabSearch = alternateName;
        _includeSearchFilter = string.IsNullOrEmpty(alternateName) ? null : (t => t.AlternateNames != null && t.AlternateNames.Contains(alternateName));
      }, true);
      PerformSearch();
    }

    public void SetActiveOnly(bool isActive)
    {
      EnqueueAction(() => _isPanelOnly = isActive, true);
      PerformSearch();
    }

    /// <summary>
    /// The ID is queued before the common-test fetch, so the fetch reads the new client.
    /// </summary>
    public void SetClientId(int clientId)
    {
      EnqueueAction(() => _panelId = clientId, true);
      EnqueueAction(GetCommonTestsWithPanelOrder, true);
      PerformSearch();
    }

    /// <summary>
    /// The search after the reset rebuilds the list from all cached tests, since every filter is
    /// cleared.
    /// </summary>
    public void Reset()
    {
      EnqueueAction(ResetSearchCriteria, true);
      PerformSearch();
    }

    public void Refresh()
    {
      EnqueueAction(LoadAllTests, true);
      EnqueueAction(GetCommonTestsWithPanelOrder, true);
      PerformSearch();
    }

    public event DataChangedHandler ItemsChanged;

    private void RetrieveTestsWithRefLab()
    {
      IEnumerable<Test> testList = _allTests;
      if (_includeSearchFilter != null)
        testList = testList.Where(searchTestByCode);
      // The panel filter applies only when both the flag is on and a client is set; otherwise the
      // list is not narrowed by client.
      if (_isPanelOnly && _panelId > 0)
        testList = testList.Where(searchOrderablePanelTest);
      _commonlyUsedTestsCollection = testList.Select(x => new LabTest()
      {
        Id = x.Id,
        Code = x.Code,
        Name = x.Name,
        ReferenceLab = x.ReferenceLab?.Name,
        AltNames = x.AlternateNames
      }).ToList();
    }

    private void LoadAllTests()
    {
      try
      {
        using (IUnitOfWork ouow = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create())
          {
            // ReferenceLab is loaded eagerly so its name can be read after the unit of work is
            // disposed. If the query throws, the previous list, empty at first, stays in use.
            _allTests = ouow.GetRepository<Test>().GetActives().Include(t => t.ReferenceLab).ToList();
          }
      }
      catch (Exception ex)
      {
        LISLogger.WriteErrorLog(ex, ResourceStrings.GetString2(369199));
      }
    }

    private void GetCommonTestsWithPanelOrder()
    {
      // With no client set, the previous common-test list is left as it is.
      if (_panelId <= 0)
        return;
      try
      {
        using (IUnitOfWork ouow = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create())
            _commonTestIdList = new List<int>(ouow.GetRelatedEntities<Client, Test>(_panelId, c => c.CommonlyUsedTests).Select(t => t.Id).ToList());
      }
      catch (Exception ex)
      {
        // A failed query is logged, and the previous common-test list stays in use.
        LISLogger.WriteErrorLog(ex, ex.Message);
      }
    }

    private void RaiseItemsChanged()
    {
      // A step still waiting means a newer search will follow, so only the final one notifies
      // listeners.
      if (_actionQueue.Count > 0)
        return;
      int index = getCommonlyUsedTestIndex();
      ItemsChanged?.Invoke(this, new FilteredTestsEventArgs(_commonlyUsedTestsCollection, index));
    }

    private void EnqueueAction(Action action, bool isAsync = false)
    {
      _actionQueue.Enqueue(new WorkItem()
      {
        Async = isAsync,
        Action = action
      });
      ProcessActionQueue();
    }

    private void PerformSearch()
    {
      EnqueueAction(RetrieveTestsWithRefLab, true);
      EnqueueAction(RaiseItemsChanged, false);
    }

    private int FindTestCodeIndex() => _commonlyUsedTestsCollection.FindIndex(c => c.Code == _testCodeAndRefLabSearch);

    private int FindTestNameIndex() => _commonlyUsedTestsCollection.FindIndex(c => c.Name == _testCodeAndRefLabSearch);

    /// <summary>
    /// The entry's alternate names and the search text are each wrapped in the same resource string
    /// before the substring test, so the text must appear with that string on both sides.
    /// </summary>
    private int FindTestAltNameIndex() => _commonlyUsedTestsCollection.FindIndex(c => (ResourceStrings.GetString2(6235) + c.AltNames + ResourceStrings.GetString2(6235)).Contains(ResourceStrings.GetString2(6235) + _testCodeAndRefLabSearch + ResourceStrings.GetString2(6235)));

    /// <summary>
    /// The flag makes nested calls only enqueue; the running loop picks up their items, including
    /// ones added while it awaits.
    /// </summary>
    private async void ProcessActionQueue()
    {
      if (_isProcessingQueue)
        return;
      _isProcessingQueue = true;
      while (_actionQueue.Count > 0)
      {
        var actionContainer = new WorkItem();
        if (!_actionQueue.TryDequeue(out actionContainer))
          continue;
        // An item is dropped when a later queued item has the same method name, so repeated
        // requests collapse to the last one.
        if (_actionQueue.FirstOrDefault(a => a.Action.Method.Name == actionContainer.Action.Method.Name) != null)
          continue;
        // Async steps are awaited before the next item starts, which keeps steps in queue order.
        if (actionContainer.Async)
          await Task.Run(() => actionContainer.Action());
        else
          actionContainer.Action();
      }
      _isProcessingQueue = false;
    }

    private void ResetSearchCriteria()
    {
      _panelId = 0;
      _isPanelOnly = false;
      _includeSearchFilter = null;
      _commonlyUsedTestsCollectionType = DisplayMode.Hidden;
      _testCodeAndRefLabSearch = string.Empty;
      _commonlyUsedTestsCollection = null;
      _commonTestIdList = null;
    }

    private bool searchTestByCode(Test x) => _includeSearchFilter(x);

    private bool searchOrderablePanelTest(Test x) => _commonTestIdList.Contains(x.Id);

    private int getCommonlyUsedTestIndex()
    {
      // Example: Compact mode, search "CBC", codes ["BMP", "CBC"] gives 1; an empty search gives
      // -1 in any mode.
      if (_commonlyUsedTestsCollectionType == DisplayMode.Hidden || string.IsNullOrEmpty(_testCodeAndRefLabSearch))
        return -1;
      if (_commonlyUsedTestsCollectionType == DisplayMode.Compact)
        return FindTestCodeIndex();
      if (_commonlyUsedTestsCollectionType == DisplayMode.Standard)
        return FindTestNameIndex();
      return _commonlyUsedTestsCollectionType == DisplayMode.Expanded ? FindTestAltNameIndex() : -1;
    }
  }
}
