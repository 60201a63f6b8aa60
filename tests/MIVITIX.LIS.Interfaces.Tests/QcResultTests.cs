using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.LIS.Interfaces.Comparer;
using MIVITIX.LIS.Interfaces.InstrumentQCResultFormat;
using MIVITIX.LIS.Interfaces.Parser;
using Xunit;

namespace MIVITIX.LIS.Interfaces.Tests
{
    public class QcResultTests
    {
        [Fact]
        public void ParserSkipsTheHeaderAndEmptyLinesAndGivesOneRecordPerDataLine()
        {
            // The map's line pattern is a hidden string (StringTable 35) that reads empty here, so no column is
            // matched to a QCProperty and every record keeps its fields unset.
            var parser = new TxtQCResultParser(new InstrumentParserConfiguration { Separator = ",", MapList = "RESULT=2", IsColumnName = false });
            var data = "TEST,RESULT,QC CONTROL,RUN\nGLU,5.1,LOW,1\n\nALB,4.2,HIGH,1\n";

            var results = parser.Parse<ShimadzuQcResult>(data).ToList();

            Assert.Equal(2, results.Count);
            Assert.All(results, r => Assert.True(r.HasNullValue));
            Assert.Equal(5, parser.GetLinesCount(data));
        }

        [Fact]
        public void ResultHasNullValueWhenAParsedFieldIsMissingButNotForTheInstrument()
        {
            var result = new ABsCiexQcResult { Result = "5.1", Test = "GLU", QCControl = "LOW", Run = "1" };
            Assert.False(result.HasNullValue);

            result.Run = null;
            Assert.True(result.HasNullValue);
        }

        [Fact]
        public void ComparerTellsApartEqualRowsOfDifferentInstruments()
        {
            ShimadzuQcResult Row(string instrument) => new ShimadzuQcResult { Result = "5.1", Test = "GLU", QCControl = "LOW", Run = "1", Instrument = instrument };
            var comparer = new ShimadzuQCResultComparer();

            Assert.True(comparer.Equals(Row("A"), Row("A")));
            Assert.Equal(comparer.GetHashCode(Row("A")), comparer.GetHashCode(Row("A")));
            Assert.False(comparer.Equals(Row("A"), Row("B")));
            Assert.Equal(2, new[] { Row("A"), Row("A"), Row("B") }.Distinct(comparer).Count());
        }

        [Fact]
        public void ParserDropsTheBlankLinesOfAFileWithCarriageReturnLineEndings()
        {
            // Instrument files written on Windows end their lines with CR LF: the blank line between the two data
            // lines gives no record.
            var parser = new TxtQCResultParser(new InstrumentParserConfiguration { Separator = ",", MapList = "RESULT=2", IsColumnName = false });
            var data = "TEST,RESULT,QC CONTROL,RUN\r\nGLU,5.1,LOW,1\r\n\r\nALB,4.2,HIGH,1\r\n";

            Assert.Equal(2, parser.Parse<ShimadzuQcResult>(data).Count());
        }
    }
}
