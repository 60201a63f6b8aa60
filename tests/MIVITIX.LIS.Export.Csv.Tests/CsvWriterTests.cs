using System;
using System.IO;
using System.Text;
using EmbeddedResources;
using MIVITIX.LIS.Export.Csv;
using Xunit;

namespace MIVITIX.LIS.Export.Csv.Tests
{
    // The separator, quote and escape strings come from the hidden string table (StringPool). Its data is not in
    // the first commit; the embedded table is a blank placeholder, so they all read as empty strings.
    public class CsvWriterTests
    {
        public class Row
        {
            public string OrderId { get; set; }

            public int? Count { get; set; }
        }

        [Fact]
        public void StringPoolReadsEveryEntryOfThePlaceholderTableAsEmpty()
        {
            Assert.Equal(string.Empty, StringPool.GetString(1));
            Assert.Equal(string.Empty, StringPool.GetString(414015));
        }

        [Fact]
        public void WritesHeadersAndEmptyCellsJoinedByTheEmptySeparator()
        {
            var stream = new MemoryStream();
            using (var writer = new CsvWriter<Row>(stream))
            {
                writer.WriteHeaders();
                writer.WriteRow(new Row());
                writer.Flush();

                Assert.Equal("Order IdCount" + Environment.NewLine + Environment.NewLine,
                    Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF'));
            }
        }

        [Fact]
        public void AValueCannotBeWrittenWhileTheQuoteReadsEmpty()
        {
            using (var writer = new CsvWriter<Row>(new MemoryStream()))
            {
                // Every value "contains" the empty separator, and replacing the empty quote string throws.
                Assert.Throws<ArgumentException>(() => writer.WriteRow(new Row { OrderId = "A1" }));
            }
        }
    }
}
