/*
 * Disposable writer contract that takes lists of LISEntity and has a Flush step, along with
 * descriptive settable properties, a Changed event and Apply for selection arguments.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    internal interface IEntityBatchWriter : IDisposable
    {
        void WriteEntities(List<LISEntity> entities);

        void Flush();

        object Tag { get; set; }

        string Title { get; set; }

        string Description { get; set; }

        string Category { get; set; }

        int Priority { get; set; }

        object Value { get; set; }

        event EventHandler Changed;

        void Apply(SelectionEventArgs args);
    }
}
