/*
 * Compares QC results only for sameness. It returns 0 when the test, instrument and control names,
 * assigned mean and NTimesSD all match, otherwise -1, so it gives no ordering.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Extensions;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class QCResultComparer : IComparer<QCResult>
    {
        public int Compare(QCResult x, QCResult y)
        { 
            if(x.Test.Name == y.Test.Name && x.Instrument.Name == y.Instrument.Name && x.QCControl.Name == y.QCControl.Name && x.AssignedMean() == y.AssignedMean() && x.NTimesSD() == y.NTimesSD())
            {
                return 0;
            }

            return -1;
        }
    }
}
