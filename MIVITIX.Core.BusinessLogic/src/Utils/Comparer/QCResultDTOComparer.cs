/*
 * Applies the same sameness test as QCResultComparer to the DTO's flattened names, mean and
 * NTimesSD; any difference returns -1.
 */
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class QCResultDTOComparer : IComparer<QCAnalyticResultDTO>
    {
        public int Compare(QCAnalyticResultDTO x, QCAnalyticResultDTO y)
        { 
            if(x.TestName == y.TestName && x.InstrumentName == y.InstrumentName && x.ControlName == y.ControlName && x.AssignedMean == y.AssignedMean && x.NTimesSD == y.NTimesSD)
            {
                return 0;
            }

            return -1;
        }
    }
}
