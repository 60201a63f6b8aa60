/*
 * Plain data object extending LISEntity that carries patient, test and M2M ids, a count and the
 * client ids used for filtering, with no logic of its own.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class CummulativeDataViewModel : LISEntity
    {
        public int PatientId { get; set; }
        public int TestId { get; set; }
        public int M2mId { get; set; }
        public int Count { get; set; }
        public bool CurrentClient { get; set; }
        public int CurrentClientId { get; set; }
        public IEnumerable<int> SelectedClientToFilter { get; set; }
    }
}
