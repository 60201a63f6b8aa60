using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.ComplexTypes;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    #region Usings
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
    using MIVITIX.Core.Shared.Enums.ReferenceLab;

    #endregion

    /// <summary>
    /// Examen de referencia.
    /// </summary>
    public class TestReferenceLab : LISEntity
    {

        /// <summary>
        /// Examen.
        /// </summary>
        public int TestId { get; set; }

        /// <summary>
        /// The internal test that this reference-lab entry maps. TestId is required, so every entry
        /// maps exactly one test.
        /// </summary>
        public virtual Test Test { get; set; }

        /// <summary>
        /// Laboratorio de referencia.
        /// </summary>
        public int ReferenceLaboratoryId { get; set; }

        /// <summary>
        /// Required owning laboratory. Codes and names on this entry are that laboratory's own, and
        /// the order and result codes may differ.
        /// </summary>
        public virtual ReferenceLaboratory ReferenceLaboratory { get; set; }

        /// <summary>
        /// Código envío (Máximo 25 caracteres).
        /// </summary>
        [MaxLength(25)]
        public string OrderTestCode { get; set; }

        /// <summary>
        /// Código respuesta (Máximo 25 caracteres).
        /// </summary>
        [MaxLength(25)]
        public string ResultTestCode { get; set; }

        /// <summary>
        /// Nombre prueba envío (Máximo 100 caracteres).
        /// </summary>
        [MaxLength(100)]
        public string OrderTestName { get; set; }

        /// <summary>
        /// Nombre prueba respuesta (Máximo 100 caracteres).
        /// </summary>
        [MaxLength(100)]
        public string ResultTestName { get; set; }

        /// <summary>
        /// Abreviatura (máximo 100 caracteres).
        /// </summary>
        [MaxLength(100)]
        public string OrderShortTestName { get; set; }

        /// <summary>
        /// Nombre del examen en el reporte
        /// </summary>
        [MaxLength(100)]
        public string ReportTestName { get; set; }


        /// <summary>
        /// Código en el requerimiento: T/S/U
        /// </summary>
        public RequisitionTypeCode RequisitionTypeCode { get; set; }

        /// <summary>
        /// Descripción en el requerimiento: TUBE/SERUM/URINE
        /// </summary>
        public RequisitionTypeDescription RequisitionTypeDescription { get; set; }

        /// <summary>
        /// Cantidad de muestra requerida
        /// </summary>
        public float RequiredAmount { get; set; }

        /// <summary>
        /// Horario en que se recibe la muestra
        /// </summary>
        public TimeRange Schedule { get; set; }

        /// <summary>
        /// Manejo de la muestra
        /// </summary>
        public string SpecimenHandle { get; set; }

        /// <summary>
        /// Almacenamiento de la muestra
        /// </summary>
        public string SpecimenStorage { get; set; }

        /// <summary>
        /// Opciones de prioridad disponibles: R-S 
        /// </summary>
        public string AvailableOrderPriorities { get; set; }

        /// <summary>
        /// Máscara para validar los resultados suministrados
        /// </summary>
        public string ResultMask { get; set; }

        /// <summary>
        /// Tipo de cobro por default E-I.
        /// </summary>
        public TestBillingType DefaultBillingType { get; set; }

        /// <summary>
        /// Indica si se envia la consulta a RefLab en una fecha y hora en particular
        /// </summary>
        public bool IsSendOutSchedule { get; set; }

        /// <summary>
        /// Indica la hora a la cual se envia la consulta a RefLab
        /// </summary>
        public string SendOutSchedule { get; set; }

        /// <summary>
        /// Tipo de especimen.
        /// </summary>
        public int? SpecimenTypeId { get; set; }

        /// <summary>
        /// Main specimen type, which is optional. Other accepted types are listed in
        /// AlternateSpecimen, each as a separate link row.
        /// </summary>
        public virtual SpecimenType SpecimenType { get; set; }

        /// <summary>
        /// Gets or sets the loinc code order.
        /// </summary>
        public int? OrderLOINCCodeId { get; set; }

        /// <summary>
        /// Optional LOINC code for the order. It is kept apart from the result code because the two
        /// can differ.
        /// </summary>
        public virtual LoincCode OrderLOINCCode { get; set; }

        /// <summary>
        /// Gets or sets the loinc code result.
        /// </summary>
        public int? ResultLOINCCodeId { get; set; }

        /// <summary>
        /// Optional LOINC code for the result. It is used separately from the order code above.
        /// </summary>
        public virtual LoincCode ResultLOINCCode { get; set; }

        /// <summary>
        /// Ubicación del laboratorio de referencia
        /// </summary>
        public int? LocationId { get; set; }

        /// <summary>
        /// Optional. When set, it is expected to be one of the owning laboratory's locations,
        /// though nothing here enforces that.
        /// </summary>
        public virtual LocationRefLab Location { get; set; }

        /// <summary>
        /// Tipo de especimen alterno.
        /// </summary>
        public virtual ICollection<M2MTestRefLabSpecimenType> AlternateSpecimen { get; set; }


        /// <summary>
        /// CPT codes orden
        /// </summary>
       public virtual ICollection<M2MTestRefLabOrderBillingCptCode> OrderCPTCodes { get; set; }

        /// <summary>
        /// CPT codes resultado.
        /// </summary>
        public virtual ICollection<M2MTestRefLabResultBillingCptCode> ResultCPTCodes { get; set; }

        #region Clinical ranges

        /// <summary>
        /// Rangos clinicos numericos.
        /// </summary>
        public virtual ICollection<ClinicalRangeNumeric> ClinicalRangesNumeric { get; set; }

        /// <summary>
        /// Rangos clinicos alfanumericos.
        /// </summary>
        public virtual ICollection<ClinicalRangeAlpha> ClinicalRangesAlpha { get; set; }

        /// <summary>
        /// Rangos clinicos microscopicos.
        /// </summary>
        public virtual ICollection<ClinicalRangeAlphaMicro> ClinicalRangesAlphaMicro { get; set; }

        /// <summary>
        /// Rangos clinicos microscopicos numericos.
        /// </summary>
        public virtual ICollection<ClinicalRangeMicro> ClinicalRangesMicro { get; set; }

        /// <summary>
        /// Rangos clinicos abiertos.
        /// </summary>
        public virtual ICollection<ClinicalRangeOpen> ClinicalRangesOpen { get; set; }

        /// <summary>
        /// Rangos clinicos específicos.
        /// </summary>
        public virtual ICollection<ClinicalRangeSpecificCut> ClinicalRangesSpecicificCuts { get; set; }

        #endregion
    }
}
