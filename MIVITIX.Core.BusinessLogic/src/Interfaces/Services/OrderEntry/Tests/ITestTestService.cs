/*
 * Declares a disposable service for the links between panel tests and their member tests, read and
 * updated from either side, with GetPanels taking many test ids at once.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests
{
    public interface ITestTestService : IDisposable
    {
        IEnumerable<TestTestDTO> GetChildren(int testId);
        IEnumerable<TestTestDTO> GetOwners(int testId);
        void UpdateTestChildren(int panelTestId, IEnumerable<TestTestDTO> childrenList);
        void UpdateTestOwners(int childId, IEnumerable<TestTestDTO> ownerList);
        IEnumerable<TestTestDTO> GetPanels(IEnumerable<int> testIds);
    }
}
