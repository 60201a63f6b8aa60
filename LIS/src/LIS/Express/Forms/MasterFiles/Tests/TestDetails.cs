/*
 * Holds the editable details of one test as a data transfer object derived from LISDTO, with plain
 * settable properties and no logic of its own. TestDetailsMappingProfile fills it from
 * TestWithoutRelationsDTO and maps it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Forms.MasterFiles.Tests
{
  public class TestDetails : LISDTO
  {
    /// <summary>
    /// Parameterless constructor, which lets the mapper and other callers create an empty instance
    /// before setting properties.
    /// </summary>
    public TestDetails()
    {
    }

    public string AbbreviatedName { get; set; }
    public string AlternateNames { get; set; }
    public string BillingComments { get; set; }
    public BodyFluidType BodyFluidType { get; set; }
    public string ClinicalSignificance { get; set; }
    public string Code { get; set; }
    public decimal Cost { get; set; }
    public int? DepartmentId { get; set; }
    public string DetectionWindow { get; set; }
    public bool DoNotPrintOnRequisitions { get; set; }
    public int? LocationId { get; set; }
    /// <summary>
    /// Filled from the DTO's LOINCCodeId by an explicit member mapping, as the two names differ in
    /// case.
    /// </summary>
    public int? LoincCodeId { get; set; }
    public string Methodology { get; set; }
    public string Name { get; set; }
    public string OrderEntryAlert { get; set; }
    public decimal Price { get; set; }
    public RatioFormula RatioFormula { get; set; }
    public int? ReferenceLabId { get; set; }
    public string ResultReportComments { get; set; }
    public int ResultScale { get; set; }
    public ResultType ResultType { get; set; }
    public LongTimeSpanDTO RoutineTurnAroundTime { get; set; }
    public string RVS { get; set; }
    public string ShortName { get; set; }
    public string SpecimenRequirements { get; set; }
    public LongTimeSpanDTO StatTurnAroundTime { get; set; }
    public int? TestCategoryId { get; set; }
    public ToxicologyType ToxicologyType { get; set; }
    public TestType Type { get; set; }
    public string WorksheetComments { get; set; }
    public int? WorksheetId { get; set; }
    public bool HasComments { get; set; }
    public List<MIVITIX.Core.DataTransferObjects.Billing.CptCodes.M2MBillingCptCodeTestDTO> CptCodes { get; set; }
    /// <summary>
    /// Ids taken from the BillingCptCodeId of each entry of the DTO's CptCodes during mapping;
    /// nothing here keeps this list in step with the CptCodes property.
    /// </summary>
    public List<int> SourceCptCodeIds { get; set; }
  }
}
