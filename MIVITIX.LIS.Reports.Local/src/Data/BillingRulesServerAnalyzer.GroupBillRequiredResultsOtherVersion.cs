/*
 * Builds the list of missing billing fields for group-bill orders, one entry per order and per
 * missing field. It narrows the shared filteredOrders field, then runs one check for each field
 * that billingInfo marks as required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.LIS.Reports.Local.Data
{
  public partial class BillingRulesServerAnalyzer : IDisposable
  {
    /// <summary>
    /// Collects missing-field entries, starting with whatever GetRequiredResults returns. Each
    /// enabled rule then adds a RequiredResult for every order lacking that field, so one order can
    /// appear several times. For example, an order with no phone and one physician without an NPI
    /// yields two entries: PatientPhone and NPI.
    /// </summary>
    private IEnumerable<RequiredResult> GetRequiredResults2()
    {
      // Without billing settings the caller gets null, not an empty list.
      if (billingInfo == null) return null;
      List<RequiredResult> retVal = new List<RequiredResult>();
      //Patient Info
      retVal.AddRange(GetRequiredResults());
      // Overwrites the shared field, so this call and any later reader of filteredOrders see only
      // GroupBill orders. GetRequiredResults has already run before this narrowing.
      filteredOrders = filteredOrders.Where(i => i.BillingInfoType == BillingInfoType.GroupBill);
      // Null and "" count as missing; a whitespace-only value passes.
      if (billingInfo.PatientAddress)
        retVal.AddRange(filteredOrders.Where(m => m.PatientAddress == null || m.PatientAddress == "").Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.PatientAddress.Description() }).ToList());
      if (billingInfo.PatientBirthdate)
        retVal.AddRange(filteredOrders.Where(m => m.Patient.BirthDate == null).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.PatientBirthdate.Description() }).ToList());
      if (billingInfo.UseOrderDate)
        retVal.AddRange(filteredOrders.Where(m => m.CollectionDate == null).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.UseOrderDate.Description() }).ToList());
      if (billingInfo.PatientGender)
        retVal.AddRange(filteredOrders.Where(m => m.PatientGender == null || m.PatientGender == "").Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.PatientGender.Description() }).ToList());
      if (billingInfo.PatientPhone)
        retVal.AddRange(filteredOrders.Where(m => m.Patient.Phone == null || m.Patient.Phone == "").Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.PatientPhone.Description() }).ToList());
      if (billingInfo.PatientEmployer)
        retVal.AddRange(filteredOrders.Where(m => m.EmployerId == null).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.PatientEmployer.Description() }).ToList());
      if (billingInfo.DateOfInjury)
        retVal.AddRange(filteredOrders.Where(m => m.InjuryDate == null).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.DateOfInjury.Description() }).ToList());
      //Physicians
      if (billingInfo.Physician)
        retVal.AddRange(filteredOrders.Where(m => !m.Physicians.Any()).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.Physician.Description() }).ToList());
      // Any() adds one entry per order, however many of its physicians lack a UPIN. An order with
      // no physicians never matches this or the NPI, provider and address rules below.
      if (billingInfo.UPIN)
        retVal.AddRange(filteredOrders.Where(m => m.Physicians.Any(i => i.UPIN == null || i.UPIN == "")).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.UPIN.Description() }).ToList());
      if (billingInfo.NPI)
        retVal.AddRange(filteredOrders.Where(m => m.Physicians.Any(i => i.NPI == null || i.NPI == "")).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.NPI.Description() }).ToList());
      if (billingInfo.ProviderID)
        retVal.AddRange(filteredOrders.Where(m => m.Physicians.Any(i => i.Provider == null || i.Provider == "")).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.ProviderID.Description() }).ToList());
      if (billingInfo.PhisiciansAddress)
        retVal.AddRange(filteredOrders.Where(m => m.Physicians.Any(i => i.Address == null || i.Address == "")).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.PhisiciansAddress.Description() }).ToList());
      //Attorneys
      if (billingInfo.Attorney)
        retVal.AddRange(filteredOrders.Where(m => m.AttorneyId == null).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.Attorney.Description() }).ToList());
      // Only orders with a loaded Attorney are checked. An order with no Attorney gets no address
      // entry here, even when the Attorney rule above flags it.
      if (billingInfo.AttorneysAddress)
        retVal.AddRange(filteredOrders.Where(m => (m.Attorney != null && (m.Attorney.Address == null || m.Attorney.Address == ""))).Select(c => new RequiredResult() { Id = c.Id, RequiredField = ServerBillingField.AttorneysAddress.Description() }).ToList());
      // Each rule calls ToList, so the returned list holds finished results.
      return retVal;
    }
  }
}
