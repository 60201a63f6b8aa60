/*
 * Join row pairing one QC control with one QC lot through their keys and navigations.
 */
namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class M2MQCControlQCLot : LISEntity
    {
        public int QCLotId { get; set; }
        public virtual QCLot QCLot { get; set; }

        public int QCControlId { get; set; }
        public virtual QCControl QCControl { get; set; }
    }
}
