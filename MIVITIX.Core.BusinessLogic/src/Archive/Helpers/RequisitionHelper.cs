/*
 * Holds static helpers for requisitions. They check the layout of an entry code, record audit
 * action logs through a RequisitionChangesMonitor, keep the requisition's status in line with its
 * cancellation reasons, and merge prefixed comment segments into the requisition's comment text.
 * They also link cases and documents, refresh travel-fee charges, and update billing type with an
 * optional internal comment before committing the unit of work. Most methods change the passed
 * entities in place and leave persistence to the caller; UpdateRequisitions is the one that calls
 * Commit itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.Helpers.AuxiliarEntities;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Utils.DynamicStrings;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public static class RequisitionHelper
    {
        /// <summary>
        /// Returns the date encoded in the code, or null when the code does not match the pattern
        /// "LR" + MMDDYY + five-digit counter (13 characters). For example, "LR031524" + "00042"
        /// yields 2024-03-15, while a counter of "00000" is rejected.
        /// </summary>
        public static DateTime? IsValidNumber(string entryCode)
        {
            if (entryCode.Length != 13)
            {
                return null;
            }
            if (entryCode.Substring(0, 2) != "LR")
            {
                return null;
            }
            // After the prefix is removed, 11 characters remain: six date digits followed by the
            // counter.
            entryCode = entryCode.Remove(0, 2);

            // An impossible date such as month 13 or day 32 makes the DateTime constructor or
            // int.Parse throw, and the catch turns that into null.
            try
            {
                var counter = entryCode.Substring(entryCode.Length - 5);
                if (counter.Length != 5 || !int.TryParse(counter, out int count) || count < 1)
                {
                    return null;
                }

                var month = entryCode.Substring(0, 2);
                var day = entryCode.Substring(2, 2);
                // The two-digit year is always read as 20YY.
                var year = "20" + entryCode.Substring(4, 2);

                var dateTime = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
                return dateTime;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a blank ActionLogs list when none exists, so the new entry can always be
        /// appended.
        /// </summary>
        public static void AddRequisitionLog(Requisition requisition, LocationType location, int? employeeId, IUnitOfWork context)
        {
            if (requisition == null)
            {
                return;
            }

            //param could be null:
            if (requisition.ActionLogs == null)
            {
                requisition.ActionLogs = new List<RequisitionActionLog>();
            }

            using (var monitor = new RequisitionChangesMonitor(context))
            {
                // The change list returned when monitoring starts becomes the log's Changes as it
                // stands at this point; no later edits are captured, because the monitor is
                // disposed right after.
                IList<Change> changes = monitor.StartMonitoringObject(requisition);
                var actionLog = new RequisitionActionLog
                {
                    Type = ActionType.Update,
                    DateTime = DateTime.Now,
                    LocationType = location,
                    EmployeeId = employeeId,
                    Changes = changes.ToList()
                };

                requisition.ActionLogs.Add(actionLog);
            }
        }
        public static void SetRequisitionAsDone(Requisition requisition, LocationType location, int? employeeId, IUnitOfWork context)
        {
            if (requisition == null)
            {
                return;
            }

            RequisitionActionLog actionLog = null;
            using (var monitor = new RequisitionChangesMonitor(context))
            {
                // Monitoring has to start before Status is changed, so that the check below sees
                // the transition to Done.
                monitor.StartMonitoringObject(requisition);

                requisition.Status = RequisitionStatus.Done;

                actionLog = (RequisitionActionLog)monitor.CheckObjectForChanges(new ActionLogMetadata
                {
                    UserId = employeeId,
                    Location = location
                });
            }
            // When the monitor reports no log, no entry is added, but the status change still
            // stays on the entity.
            if (actionLog != null)
            {
                requisition.ActionLogs.Add(actionLog);
            }
        }

        public static List<string> GetMultipleOrdersCaption(IRepository<Requisition> repo, List<int> orderIds)
        {
            // Filtering and projection stay in the repository query; AsEnumerable moves only the
            // caption concatenation into memory. A requisition with no lock employee gives empty
            // name parts.
            return GetOrdersCaptions(repo.GetAll()
                .Where(t => orderIds.Contains(t.Id))
                .Select(t => new OrderLockedInformation
                {
                    OrderCode = t.CodeValue,
                    PatientFirstName = t.PatientFirstName,
                    PatientLastName = t.PatientLastName,
                    ClientName = t.PatientClient.Name,
                    EmployeeLastName = t.MultipleOrdersLockEmployee != null ? t.MultipleOrdersLockEmployee.LastName : "",
                    EmployeeFirstName = t.MultipleOrdersLockEmployee != null ? t.MultipleOrdersLockEmployee.FirstName : ""
                })
                .AsEnumerable()).ToList();
        }

        private static List<string> GetOrdersCaptions(IEnumerable<OrderLockedInformation> lockedInformations)
        {
            // Each caption has the form "CODE (Last, First - Client) LOCKED BY EmpLast, EmpFirst".
            return lockedInformations
                .Select(t => t.OrderCode + " (" + t.PatientLastName + ", " + t.PatientFirstName + " - " + t.ClientName + ") LOCKED BY " + t.EmployeeLastName + ", " + t.EmployeeFirstName)
                .ToList();
        }
        /// <summary>
        /// Brings Status in line with the cancellation reasons. Canceled persists only while at least
        /// one reason exists, and Done is forced whenever RelatedEntryId is set.
        /// </summary>
        public static void UpdateStatus(Requisition self)
        {
            // When the requisition is canceled and still has reasons, the method returns at once.
            // In that case additional copies are not refreshed and RelatedEntryId is not checked.
            if (self.Status == RequisitionStatus.Canceled)
            {
                if (self.CancellationReasons.Any())
                {
                    return;
                }

                // A canceled requisition with no reasons left goes back to Active and its
                // cancellation date is cleared. It then falls through to the checks below, so it
                // can still end up Done.
                self.Status = RequisitionStatus.Active;
                self.CancelledDate = null;
            }

            // When the status is not Canceled but reasons exist, the requisition is canceled and
            // timestamped, and the method returns before the copy and RelatedEntryId steps.
            if (self.Status != RequisitionStatus.Canceled && self.CancellationReasons.Any())
            {
                self.Status = RequisitionStatus.Canceled;
                self.CancelledDate = DateTime.Now;

                return;
            }

            // Each additional copy gets its status refreshed from the requisition before the final
            // Done override is applied.
            if (self.AdditionalCopies != null)
            {
                foreach (RequisitionAdditionalCopy additionalCopy in self.AdditionalCopies)
                {
                    AdditionalCopyHelper.UpdateStatusFromRequisition(additionalCopy);
                }
            }

            if (self.RelatedEntryId.HasValue)
            {
                self.Status = RequisitionStatus.Done;
            }
        }
        public static void SetClientRequisitionComment(Requisition self, string comment)
        {
            SetRequisitionComment(self, comment, StringHelpers.ClientRequisitionCommentPrefix, new ClientRequisitionIndexCalculator());
        }
        public static void SetPatientRequisitionComment(Requisition self, string comment)
        {
            SetRequisitionComment(self, comment, StringHelpers.PatientRequisitionCommentPrefix, new PatientRequisitionIndexCalculator(self));
        }

        /// <summary>
        /// Does nothing when the standing order has no comment text, no test, or a test with an
        /// empty code. The name falls back from ShortName to Name.
        /// </summary>
        public static void SetTestFromSORequisitionComment(Requisition self, StandingOrder standingOrder)
        {
            if (standingOrder.RequisitionComments == null || standingOrder.Test == null)
            {
                return;
            }

            var code = standingOrder.Test.Code;
            var name = !string.IsNullOrEmpty(standingOrder.Test.ShortName) ? standingOrder.Test.ShortName : standingOrder.Test.Name;

            if (string.IsNullOrEmpty(code))
            {
                return;
            }

            // Newlines are replaced with spaces, so the test segment stays on one line of the
            // combined comment text.
            var comment = standingOrder.RequisitionComments.Replace("\n", " ");
            // The brackets go through Regex.Escape, and SetRequisitionComment unescapes the prefix
            // when the comment field is empty. A test "CBC" with code "123" is therefore first
            // stored as "CBC [123]: 'text'".
            var TestRequisitionCommentPrefix = $"{name} {Regex.Escape("[")}{code}{Regex.Escape("]")}: ";

            SetRequisitionComment(self, comment, TestRequisitionCommentPrefix, new TestRequisitionIndexCalculator(self));
        }

        public static void SetRequisitionComment(Requisition self, string comment, string prefix, IndexCalculator indexCalculator)
        {
            // When there is no existing comment text, the value is set directly to the unescaped
            // prefix followed by the quoted comment, or to "" when the comment is empty. Only
            // non-empty text is passed to StringHelpers.SetDynamicComment together with the index
            // calculator.
            if (string.IsNullOrEmpty(self.RequisitionComments))
            {
                self.RequisitionComments = !string.IsNullOrEmpty(comment) ? $@"{Regex.Unescape(prefix)}'{comment}'" : "";
                return;
            }

            self.RequisitionComments = StringHelpers.SetDynamicComment(self.RequisitionComments, prefix, comment, indexCalculator);
        }

        public static void SetRequisitionCases(Requisition self, List<Case> cases)
        {
            // Except compares with default equality, so cases already on the requisition are
            // skipped and duplicates in the input are added only once.
            foreach (var caseToSet in cases.Except(self.Cases))
            {
                self.Cases.Add(caseToSet);
            }
        }

        public static void SetRequisitionDocuments(Requisition self, IList<Document> documents)
        {
            foreach (var documentToSet in documents.Except(self.Documents))
            {
                self.Documents.Add(documentToSet);
            }
        }

        public static void RefreshTravelFeeInformation(Requisition requisition, int billingUnits, bool isPerMile, IUnitOfWork context)
        {
            // Billing units and fee type are assigned before the requisition is passed to the
            // invoice refresh.
            requisition.BillingUnits = billingUnits;
            requisition.TravelFeeType = isPerMile ? TravelFeeType.PerMile : TravelFeeType.Flat;

            InsuranceInvoiceBussinesObject invoiceBO = new InsuranceInvoiceBussinesObject(context);
            invoiceBO.RefreshInvoiceChargesWithoutPatientResponsibility(requisition, BillableType.Travel, BillChargeStatus.Pending, true);
        }

        public static void UpdateRequisitions(
            int orderId,
            BillingType billTo,
            int? userId,
            IUnitOfWork context,
            int? billTypeId = null,
            int? payerId = null,
            string comments = null,
            LocationType? internalCommentFormType = null)
        {
            // When no requisition has the id, the method returns without changing or committing
            // anything.
            var order = context.GetRepository<Requisition>().GetAll(false).FirstOrDefault(t => orderId == t.Id);

            if (order == null)
            {
                return;
            }

            UpdateRequisition(order, context, billTo, userId, billTypeId, payerId, comments, internalCommentFormType);

            // The order is updated and the internal comment inserted first; this single Commit
            // then persists both.
            context.Commit(true);
        }

        private static void UpdateRequisition(
            Requisition order,
            IUnitOfWork context,
            BillingType billTo,
            int? userId,
            int? billTypeId,
            int? payerId,
            string comments,
            LocationType? internalCommentFormType)
        {
            order.BillingInfoType = billTo;
           
            // Null, empty or whitespace-only comments produce no internal comment record.
            if (!string.IsNullOrWhiteSpace(comments))
            {
                SaveInternalComments(order, context, comments, internalCommentFormType, userId);
            }

            CalculateAbnStatusWhenBillingInfoUpdated(order);
        }

        private static void CalculateAbnStatusWhenBillingInfoUpdated(Requisition order)
        {
        }

        /// <summary>
        /// Moves the matched billing to position 0 and renumbers the others from 1 in their current
        /// order. For example, A0, B1, C2 with C as the match becomes A1, B2, C0. When the match is
        /// already at 0, nothing changes.
        /// </summary>
        private static void RearrangeBillings(RequisitionBilling match, IEnumerable<RequisitionBilling> orderBillings)
        {
            if (match.Position == 0)
            {
                return;
            }

            // The match is excluded by Id, so it is not renumbered even when it appears in
            // orderBillings.
            var newOrderBilling = orderBillings.Where(t => t.Id != match.Id).OrderBy(q => q.Position);

            var position = 1;
            foreach (var requisitionBilling in newOrderBilling)
            {
                requisitionBilling.Position = position++;
            }

            match.Position = 0;
        }

        /// <summary>
        /// Shifts every billing down one position, which frees position 0; for example 0, 1 becomes
        /// 1, 2.
        /// </summary>
        private static void RearrangeBillings(IEnumerable<RequisitionBilling> orderBillings)
        {
            foreach (var requisitionBilling in orderBillings)
            {
                requisitionBilling.Position++;
            }
        }

        private static void CreateBillingInfo(Requisition order,IUnitOfWork context, int? billTypeId, int? payerId)
        {
            // The link row is inserted before its fields are set; it is filled in afterwards
            // either way.
            var requisitionBilling = context.New<RequisitionBilling>();
            context.Insert(requisitionBilling);
            requisitionBilling.RequisitionId = order.Id;

            var patientBillingInfoElegible = order.Patient.BillingInformation.Where(t => t.Active).ToList();

            // Only active patient billing records are considered, and a record matches when both
            // bill type and payer are equal. Two null ids count as equal.
            var match = patientBillingInfoElegible.FirstOrDefault(b => b.BillTypeId == billTypeId && b.PayerId == payerId);

            if (match != null)
            {
                // When a match exists, the link uses its BillingId and no new billing record is
                // created. The newly built record below is attached through the Billing reference
                // instead.
                requisitionBilling.BillingId = match.Id;
                return;
            }

            var newBillInfo = context.New<BillingInformation>();

            newBillInfo.PatientId = order.PatientId;
            newBillInfo.BillTypeId = billTypeId;
            newBillInfo.PayerId = payerId;

            newBillInfo.InsuredLastName = order.PatientLastName;
            newBillInfo.InsuredFirstName = order.PatientFirstName;
            newBillInfo.InsuredMiddleName = order.PatientMiddleName;
            newBillInfo.InsuredGender = order.PatientGender;
            newBillInfo.InsuredBirthDate = order.PatientDOB();
            newBillInfo.InsuredPhone = order.PatientPhone();

            // When the client address is used, only address and zip code are copied. Zip extra,
            // city, state and country are then left unset.
            if (order.Patient.FillAddressClient)
            {
                newBillInfo.InsuredAddress = order.PatientClient.Address;
                newBillInfo.InsuredZipCodeId = order.PatientClient.ZipCodeId;
            }
            else
            {
                newBillInfo.InsuredAddress = order.PatientAddress;
                newBillInfo.InsuredZipCodeId = order.PatientZipCodeId;
                newBillInfo.InsuredZipCodeExtra = order.PatientZipCodeExtra;
                newBillInfo.InsuredCityId = order.PatientCityId;
                newBillInfo.InsuredStateId = order.PatientStateId;
                newBillInfo.InsuredCountryId = order.PatientCountryId;
            }

            newBillInfo.InsuredRelationship = "SELF";

            // BillingOrder continues after the highest active order: active orders 1 and 3 give 4,
            // and no active records give 1.
            if (patientBillingInfoElegible.Count == 0)
            {
                newBillInfo.BillingOrder = 1;
            }
            else
            {
                int maxOrder = patientBillingInfoElegible.Select(b => b.BillingOrder).Max();
                newBillInfo.BillingOrder = maxOrder + 1;
            }

            context.Insert(newBillInfo);

            requisitionBilling.Billing = newBillInfo;
        }

        private static void SaveInternalComments(Requisition order, IUnitOfWork context, string comments, LocationType? internalCommentFormType, int? userId)
        {
            var internalComment = context.New<RequisitionInternalComment>();
            context.Insert(internalComment);
            internalComment.RequisitionId = order.Id;
            internalComment.Text = comments;
            internalComment.Date = DateTime.Now;

            // When no origin is given, Origin keeps the default value of the new entity.
            if (internalCommentFormType != null)
            {
                internalComment.Origin = (LocationType)internalCommentFormType;
            }

            internalComment.EmployeeId = userId;
        }
    }
}
