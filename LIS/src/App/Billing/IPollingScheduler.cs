/*
 * A disposable contract that takes ids, filters id sequences and exposes a settable timer flag.
 */
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal interface IPollingScheduler : IDisposable
    {
        IEnumerable<int> FilterIds(IEnumerable<int> ids);

        void SetIds(ICollection<int> ids);

        bool TimerEnabled { get; set; }
    }
}
