namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments
{
    #region Usings

    using global::System.ComponentModel.DataAnnotations;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

    #endregion

    /// <summary>
    /// Prueba asociado a un Equipo.
    /// </summary>
    public class TestInstrument : LISEntity
    {
        /// <summary>
        /// Equipo.
        /// </summary>
        public int InstrumentId { get; set; }
        /// <summary>
        /// Maps one test to one instrument. The bool fields Order and Result decide whether the
        /// test is sent, received, or both.
        /// </summary>
        public virtual Instrument Instrument { get; set; }

        /// <summary>
        /// Prueba.
        /// </summary>
        public int TestId { get; set; }
        /// <summary>
        /// InstrumentTestCode allows up to 500 characters because the code is the instrument's own,
        /// not the internal test code.
        /// </summary>
        public virtual Test Test { get; set; }

        /// <summary>
        ///     Instrument test code. Max length 500.
        /// </summary>
        [MaxLength(500)]
        public string InstrumentTestCode { get; set; }

        /// <summary>
        ///     Sort order.
        /// </summary>
        public int? Sort { get; set; }

        /// <summary>
        ///     Send order to instrument.
        /// </summary>
        public bool Order { get; set; }

        /// <summary>
        ///     Receive result from instrument.
        /// </summary>
        public bool Result { get; set; }
    }
}
