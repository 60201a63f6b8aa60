/*
 * Join row linking a QC lot to an alpha lot range by their keys, each with a navigation.
 */
namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class M2MQCLotAlphaLotRange : LISEntity
    {
        public int QCLotId { get; set; }
        public virtual QCLot QCLot { get; set; }

        public int AlphaLotRangeId { get; set; }
        public virtual AlphaLotRange AlphaLotRange { get; set; }
    }
}
