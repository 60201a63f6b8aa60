/*
 * Stores file-layout settings for one instrument, found by InstrumentId: file type, separator, map
 * list, column-name flag, empty-result text and QC result format. ToString returns Name.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments
{
    public class InstrumentParserConfiguration : LISEntity
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public FileType FileType { get; set; }
        public Instrument Instrument { get; set; }
        public virtual int InstrumentId { get; set; }
        public string Separator { get; set; }
        public string MapList { get; set; }
        public bool IsColumnName { get; set; }

        public string EmptyResult { get; set; }

        public QcResultFormat Format { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
