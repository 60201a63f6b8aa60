namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    /// <summary>
    /// Parametros relacionados con la configuracion del Email to Fax
    /// </summary>
    public class EmailToFaxSetting : LISEntity
    {
        /// <summary>
        /// Dominio para el envío de mail hacia EmailToFax Service
        /// </summary>
        public string Domain { get; set; }
        /// <summary>
        /// Caracteristica/código de área para el envío de mail hacia EmailToFax Service. Si se define, el número telefónico de todo fax sin codigo de área se concatenará con el mismo, antes de exportar a EmailToFax Service
        /// </summary>
        public string AreaCode { get; set; }
    }
}
