/*
 * Declares a source of DTOs that can be loaded from string values, reset, and queried for items or
 * ids.
 */
using MIVITIX.Core.DataTransferObjects;
using System.Collections.Generic;

namespace App.Billing
{
    interface IDtoProvider<TDto> where TDto : LISDTO
    {
        void Reset();

        IEnumerable<TDto> GetItems();

        void Load(bool forceReload, IEnumerable<string> values);

        IEnumerable<int> GetIds();
    }
}
