using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace MIVITIX.Core.DataTransferObjects.Tests
{
    public class QcResultTests
    {
        [Fact]
        public void MistypedResultOnANumericLotShowsNoFlag()
        {
            var lot = new QCLotDTO
            {
                QCLotType = QCLotType.Numeric,
                NumericResults = new List<NumericResultDTO> { new NumericResultDTO { TestId = 3, MinValue = 2, MaxValue = 5, Active = true } }
            };
            var result = new QCResultDTO { TestId = 3, QcLotDto = lot, Result = "4,2x" };

            Assert.Equal(string.Empty, result.PreviewResultFlag);
        }

        [Fact]
        public void AlphaResultPreviewsTheMatchingEntrysFlagAndReferenceRange()
        {
            var lot = new QCLotDTO
            {
                QCLotType = QCLotType.Alpha,
                AlphaResults = new List<AlphaResultDTO> { new AlphaResultDTO { Result = "POS", Flag = ResultFlagAlpha.Abnormal, ReferenceRange = "NEG", Active = true } }
            };
            var result = new QCAlphaResultDTO { QcLotDto = lot, Result = "POS" };

            Assert.Equal("Abnormal", result.PreviewResultFlag);
            Assert.Equal("NEG", result.PreviewReferenceRange);
        }
    }
}
