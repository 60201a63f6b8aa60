/*
 * Builds additional-copy entities from one another and recomputes their status. The four copy
 * methods share one property mapping, and each starts the new copy in Saved, so a Ready or Sending
 * source never passes its status on. The status methods first return early for Sending and Ready.
 * Otherwise they set Ready only when a selected test on the owning order or requisition has
 * reached FinalTextSent. UpdateStatus picks the order rule or the requisition rule by runtime
 * type. AddNewTest creates each new test through the unit of work the caller passes in.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class AdditionalCopyHelper
    {
        /// <summary>
        /// Only the destination, attention, body, email, fax, auto-select flag and tests are set
        /// here; the owning order and any other property are left as the new object has them. Each
        /// test goes through Clone, so the new list holds the Clone results, not the source's test
        /// objects.
        /// </summary>
        public static OrderAdditionalCopy ConvertFromRequisitionToOrder(RequisitionAdditionalCopy self)
        {
            var copy = new OrderAdditionalCopy
            {
                DestinationId = self.DestinationId,
                Attention = self.Attention,
                Body = self.Body,
                Status = AdditionalCopyStatus.Saved,
                Tests = self.Tests.Select(t => t.Clone()).ToList(),
                Email = self.Email,
                Fax = self.Fax,
                SelectAutomaticallyAllTests = self.SelectAutomaticallyAllTests,
            };

            return copy;
        }

        public static RequisitionAdditionalCopy ConvertFromOrderToRequisition(OrderAdditionalCopy self)
        {
            var copy = new RequisitionAdditionalCopy
            {
                DestinationId = self.DestinationId,
                Attention = self.Attention,
                Body = self.Body,
                Status = AdditionalCopyStatus.Saved,
                Tests = self.Tests.Select(t => t.Clone()).ToList(),
                Email = self.Email,
                Fax = self.Fax,
                SelectAutomaticallyAllTests = self.SelectAutomaticallyAllTests,
            };

            return copy;
        }

        /// <summary>
        /// Same mapping as the order conversions, here starting from a standing-order copy.
        /// </summary>
        public static RequisitionAdditionalCopy ConvertFromStandingToRequisition(StandingOrderAdditionalCopy self)
        {
            var copy = new RequisitionAdditionalCopy
            {
                DestinationId = self.DestinationId,
                Attention = self.Attention,
                Body = self.Body,
                Status = AdditionalCopyStatus.Saved,
                Tests = self.Tests.Select(t => t.Clone()).ToList(),
                Email = self.Email,
                Fax = self.Fax,
                SelectAutomaticallyAllTests = self.SelectAutomaticallyAllTests,
            };

            return copy;
        }

        /// <summary>
        /// Uses the same mapping as the conversions, so the result is Saved even when the source
        /// was Ready or Sending.
        /// </summary>
        public static RequisitionAdditionalCopy Clone(RequisitionAdditionalCopy self)
        {
            var copy = new RequisitionAdditionalCopy
            {
                DestinationId = self.DestinationId,
                Attention = self.Attention,
                Body = self.Body,
                Status = AdditionalCopyStatus.Saved,
                Tests = self.Tests.Select(t => t.Clone()).ToList(),
                Email = self.Email,
                Fax = self.Fax,
                SelectAutomaticallyAllTests = self.SelectAutomaticallyAllTests,
            };

            return copy;
        }

        /// <summary>
        /// A null test is ignored. Only TestId, Level and IsSelected are copied onto the entity
        /// made by context.New, and that entity is added to the copy's Tests.
        /// </summary>
        public static void AddNewTest(AdditionalCopy additionalCopy, TestSelected testSelected, IUnitOfWork context)
        {
            if (testSelected == null)
                return;

            var test = context.New<TestSelected>();
            test.TestId = testSelected.TestId;
            test.Level = testSelected.Level;
            test.IsSelected = testSelected.IsSelected;

            additionalCopy.Tests.Add(test);
        }

        public static void UpdateStatusFromOrder(OrderAdditionalCopy self)
        {
            // AdditionalCopyStatus.Sending or Ready cannot be changed.
            if (self.Status == AdditionalCopyStatus.Sending || self.Status == AdditionalCopyStatus.Ready) return;

            // A missing order, missing tests, or an order still in Draft or Locked leaves the copy
            // in Saved.
            if (self.Order == null || self.Tests == null || self.Order.Status == OrderStatus.Draft || self.Order.Status == OrderStatus.Locked)
            {
                self.Status = AdditionalCopyStatus.Saved;
                return;
            }

            // Only selected test ids count, and they are matched against the order's not-cancelled
            // tests. For example, with ids 5 and 7 selected and order test 5 in FinalTextSent, the
            // copy becomes Ready. If only 7 is selected and it has not reached FinalTextSent, it
            // stays Saved. No selected tests also gives Saved.
            var selectedTests = self.Tests.Where(t => t.IsSelected).Select(t => t.TestId).ToList();
            var tests = self.Order.NotCancelledTests().Where(t => selectedTests.Contains(t.TestId)).ToList();

            const TestStatus testFinalText = TestStatus.FinalTextSent;
            //Validate if any test of the Additional Copy Request has the Status of "Final Test Sent"
            self.Status = tests.Any(t => t.Status == testFinalText) ? AdditionalCopyStatus.Ready : AdditionalCopyStatus.Saved;
        }

        /// <summary>
        /// Copies that are neither order copies nor requisition copies fall through the switch with
        /// their status unchanged.
        /// </summary>
        public static void UpdateStatus(AdditionalCopy self)
        {
            // AdditionalCopyStatus.Sending or Ready cannot be changed.
            if (self.Status == AdditionalCopyStatus.Sending || self.Status == AdditionalCopyStatus.Ready) return;

            switch (self)
            {
                case OrderAdditionalCopy orderCopy:
                    UpdateStatusFromOrder(orderCopy);
                    return;
                case RequisitionAdditionalCopy requisitionCopy:
                    UpdateStatusFromRequisition(requisitionCopy);
                    return;
            }
        }

        public static void UpdateStatusFromRequisition(RequisitionAdditionalCopy self)
        {
            // AdditionalCopyStatus.Sending or Ready cannot be changed.
            if (self.Status == AdditionalCopyStatus.Sending || self.Status == AdditionalCopyStatus.Ready) return;

            // Unlike the order rule, only Draft forces Saved here; a requisition in any other
            // state goes on to the test check.
            if (self.Requisition == null || self.Tests == null || self.Requisition.Status == RequisitionStatus.Draft)
            {
                self.Status = AdditionalCopyStatus.Saved;
                return;
            }

            var selectedTests = self.Tests.Where(t => t.IsSelected).Select(t => t.TestId).ToList();
            var tests = self.Requisition.NotCancelledTests().Where(t => selectedTests.Contains(t.TestId)).ToList();

            const TestStatus testFinalText = TestStatus.FinalTextSent;
            //Validate if any test of the Additional Copy Request has the Status of "Final Test Sent"
            self.Status = tests.Any(t => t.Status == testFinalText) ? AdditionalCopyStatus.Ready : AdditionalCopyStatus.Saved;
        }

        public static void UpdateStatusFromStandingOrder(StandingOrderAdditionalCopy self)
        {
            // AdditionalCopyStatus.Sending or Ready cannot be changed.
            if (self.Status == AdditionalCopyStatus.Sending || self.Status == AdditionalCopyStatus.Ready) return;
        }
    }
}
