/*
 * Static helpers, many of them extension methods on Order, that cover several jobs: turning a New
 * requisition into an unsaved order, recomputing order status and the pending-results flag,
 * refreshing invoice charges and billing status, waiving charges, adding reflex tests, building
 * lock captions, filtering orders for reporting, and computing billed and paid amounts. Most
 * methods only change entities tracked by the IUnitOfWork they receive; only UpdateOrders (also
 * reached through UpdateOrderBillingInformation) and WaiveOrders commit. Charge rewrites go
 * through InsuranceInvoiceBussinesObject or InvoiceBaseBussinesLogic, and several of those paths
 * then call UpdateBillingStatus to derive the order's billing status. Patient responsibility moves
 * through levels 0, 1 and 2: RefreshPatientResponsibilityLevel raises it before price refreshes,
 * and BillPatientResponsibility raises it after.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.Helpers.AuxiliarEntities;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    /// <summary>
    /// Every member is static; the ones whose first parameter is marked this (Order,
    /// IQueryable&lt;Order&gt;, IList&lt;Order&gt;, IEnumerable&lt;Order&gt;, TravelFeeType) can
    /// also be called as extension methods on those types.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public static class OrderHelper
    {
        public const string NaCptCode = "N/A";

        private static readonly string RebilledStr = EnumHelper.ValueToString(InvoiceBillingStatus.Rebilled, true);
        private static readonly string VoideddStr = EnumHelper.ValueToString(InvoiceBillingStatus.Voided, true);

        /// <summary>
        /// Gathers specimen type names from TestHelper for each test of the order that is not
        /// cancelled, then removes repeats with Distinct, so two tests on the same specimen type
        /// give one entry. The list is built eagerly, but the Distinct result is only evaluated
        /// when the caller enumerates it.
        /// </summary>
        public static IEnumerable<string> GetSpecimenTypes(this Order order, IUnitOfWork context)
        {
            var specimenTypes = new List<string>();

            foreach (var m2MOrderTest in order.NotCancelledTests())
            {
                specimenTypes.AddRange(TestHelper.GetSetOfSpecimentType(m2MOrderTest, context));
            }

            return specimenTypes.Distinct();
        }

        /// <summary>
        /// Takes the order number from the last five characters of the code, because Remove(0,
        /// Length - 5) keeps only that tail; for example "01152400042" yields 42. Null, empty or
        /// blank codes return 0. A tail that is not an integer also returns 0, because TryParse
        /// sets its out value to 0 when it fails.
        /// </summary>
        public static int CalculateOrderNumber(string code)
        {
            var orderNumber = 0;

            if (string.IsNullOrWhiteSpace(code))
            {
                return orderNumber;
            }

            int.TryParse(code.Remove(0, code.Length - 5), out orderNumber);

            return orderNumber;
        }

        /// <summary>
        /// Applies the same billing change to each id in turn. Each UpdateOrders call loads and
        /// commits its own order, so if an exception stops the loop part way through, the orders
        /// before it are already saved.
        /// </summary>
        public static void UpdateOrderBillingInformation(int[] orderIds, BillingType billTo, int? userId, IUnitOfWork context, int? billTypeId = null, int? payerId = null, 
            string comments = null, LocationType? internalCommentFormType = null)
        {
            foreach (var orderId in orderIds)
            {
                UpdateOrders(orderId, billTo, userId, context, billTypeId, payerId, comments, internalCommentFormType);
            }
        }

        /// <summary>
        /// Loads one order by id and returns quietly if that id does not exist. Otherwise it
        /// applies UpdateOrder and commits the unit of work, so each call is saved on its own.
        /// </summary>
        public static void UpdateOrders(int orderId, BillingType billTo, int? userId, IUnitOfWork context, int? billTypeId = null, int? payerId = null, string comments = null, 
            LocationType? internalCommentFormType = null)
        {
            var order = context.GetRepository<Order>().GetAll(false).FirstOrDefault(t => orderId == t.Id);
            if (order == null)
            {
                return;
            }

            UpdateOrder(order, context, billTo, userId, billTypeId, payerId, comments, internalCommentFormType);
            context.Commit(true);
        }

        /// <summary>
        /// Sets the bill-to type first, so the pricing steps that follow read the new value. It
        /// adds an internal comment only for non-blank text. It then refreshes the dispatcher
        /// charges and afterwards the procedure, organism and sensitivity charges. Nothing here
        /// commits; UpdateOrders does that.
        /// </summary>
        private static void UpdateOrder(Order order, IUnitOfWork context, BillingType billTo, int? userId, int? billTypeId, int? payerId, 
            string comments, LocationType? internalCommentFormType)
        {
            order.BillingInfoType = billTo;

            if (!string.IsNullOrWhiteSpace(comments))
            {
                SaveInternalComments(order, context, comments, internalCommentFormType, userId);
            }

            CalculateAbnStatusWhenBillingInfoUpdated(order);
            
            UpdatePrice(order, context);
            UpdateMicrobiologyPrice(order, context);
        }

        /// <summary>
        /// Example: billings A at 0, B at 1 and match C at 2 end up as C at 0, A at 1 and B at 2.
        /// The other billings keep their relative order and are renumbered without gaps.
        /// </summary>
        private static void RearrangeBillings(M2MOrderBilling match, IEnumerable<M2MOrderBilling> orderBillings)
        {
            //no se cambia el order en caso de que sea 0
            if (match.Position == 0)
            {
                return;
            }

            //reordena los demas billings
            var matchesPositions = orderBillings.Where(t => t.Id != match.Id).OrderBy(q => q.Position);
            //se comienza en 1
            var newPosition = 1;
            foreach (var m2MOrderBilling in matchesPositions)
            {
                m2MOrderBilling.Position = newPosition++;
            }
            match.Position = 0; //se pone como principal
        }

        /// <summary>
        /// Shifts every billing one position down so that position 0 becomes free; for example 0,
        /// 1, 2 become 1, 2, 3.
        /// </summary>
        private static void RearrangeBillings(IEnumerable<M2MOrderBilling> orderBillings)
        {
            foreach (var m2MOrderBilling in orderBillings)
            {
                m2MOrderBilling.Position++;
            }
        }

        /// <summary>
        /// Adds a new order-billing link for the order. If the patient has an active billing with
        /// the same bill type and payer, the link points at it; otherwise the method builds a new
        /// patient billing in which the patient is the insured and links to that. The link is
        /// inserted before its fields are filled, so it is tracked on both paths. Two nulls compare
        /// equal for int?, so a null billTypeId and payerId match a billing that has neither set.
        /// </summary>
        private static void CreateBillingInfo(Order order, IUnitOfWork context, int? billTypeId, int? payerId)
        {
            var orderBilling = context.New<M2MOrderBilling>();
            context.Insert(orderBilling);

            orderBilling.OrderId = order.Id;

            // Only active billings are considered, both for reuse and for working out the next
            // BillingOrder.
            var patientBillings = order.Patient.BillingInformation.Where(t => t.Active).ToList();
            var patientToolbBilling = patientBillings.FirstOrDefault(b => b.BillTypeId == billTypeId && b.PayerId == payerId);
            if (patientToolbBilling != null)
            {
                orderBilling.BillingId = patientToolbBilling.Id;
                return;
            }

            var newPatientBilling = context.New<BillingInformation>();

            //PATIENTId
            newPatientBilling.PatientId = order.PatientId;

            newPatientBilling.BillTypeId = billTypeId;
            newPatientBilling.PayerId = payerId;

            #region insertedBilling

            newPatientBilling.InsuredLastName = order.PatientLastName;

            newPatientBilling.InsuredFirstName = order.PatientFirstName;

            newPatientBilling.InsuredMiddleName = order.PatientMiddleName;

            newPatientBilling.InsuredGender = order.PatientGender;

            newPatientBilling.InsuredBirthDate = order.PatientDOB();

            newPatientBilling.InsuredPhone = order.PatientPhone();

            // Address information from order
            if(order.Patient.FillAddressClient)
            {
                // When the patient is flagged to use the client's address, only the address and
                // zip code come from the client; city, state, country and zip extra stay unset.
                newPatientBilling.InsuredAddress = order.PatientClient.Address;
                newPatientBilling.InsuredZipCodeId = order.PatientClient.ZipCodeId;
            }
            else
            {
                // Otherwise the whole address block is taken from the patient fields stored on the
                // order.
                newPatientBilling.InsuredAddress = order.PatientAddress;
                newPatientBilling.InsuredZipCodeId = order.PatientZipCodeId;
                newPatientBilling.InsuredZipCodeExtra = order.PatientZipCodeExtra;
                newPatientBilling.InsuredCityId = order.PatientCityId;
                newPatientBilling.InsuredStateId = order.PatientStateId;
                newPatientBilling.InsuredCountryId = order.PatientCountryId;
            }

            newPatientBilling.InsuredRelationship = "SELF";
            #endregion
            
            // BillingOrder starts at 1, and a new billing goes after the highest active one. For
            // example, active orders 1 and 3 give 4; existing gaps are left as they are.
            if (patientBillings.Count == 0) //si es el primero de los billing
            {
                newPatientBilling.BillingOrder = 1;
            }
            else
            {
                var max = patientBillings.Select(b => b.BillingOrder).Max(); //begins at 1
                newPatientBilling.BillingOrder = max + 1;
            }

            // The new billing is linked through the Billing navigation property, whereas the reuse
            // path above sets BillingId directly.
            context.Insert(newPatientBilling);
            orderBilling.Billing = newPatientBilling;
        }

        /// <summary>
        /// Inserts a new internal comment on the order, stamped with the local time and the given
        /// user. Origin is set only when a form type is given; otherwise it keeps whatever value
        /// context.New produced.
        /// </summary>
        private static void SaveInternalComments(Order order, IUnitOfWork context, string comments, LocationType? internalCommentFormType, int? userId)
        {
            var orderInternalComment = context.New<OrderInternalComment>();
            context.Insert(orderInternalComment);
            orderInternalComment.OrderId = order.Id;
            orderInternalComment.Text = comments;
            orderInternalComment.Date = DateTime.Now;
            if (internalCommentFormType != null)
            {
                orderInternalComment.Origin = internalCommentFormType.Value;
            }
            orderInternalComment.EmployeeId = userId;
        }

        /// <summary>
        /// Builds a new, unsaved Order from a requisition that is still in New status and links the
        /// two both ways. A null requisition or any other status returns null. Patient, location,
        /// billing and flag fields are copied one by one, followed by AOE answers, specimens,
        /// physicians, collection sites, internal comments, additional copies and tests. The
        /// pending-results flag and the Reported shortcut are worked out last, because both depend
        /// on the copied tests.
        /// </summary>
        public static Order GetOrderFromRequisition(IUnitOfWork context, Requisition requisition)
        {
            if (requisition == null || requisition.Status != RequisitionStatus.New)
            {
                return null;
            }
            // The order itself is created with new and is not inserted here, while its tests are
            // created through context.New and inserted inside CopyOrderTests.
            var order = new Order();
            requisition.RelatedEntry = order;
            order.RelatedEntryId = requisition.Id;

            order.PatientId = requisition.PatientId;
            order.PatientFirstName = requisition.PatientFirstName;
            order.PatientLastName = requisition.PatientLastName;
            order.PatientMiddleName = requisition.PatientMiddleName;

            order.PatientGender = requisition.PatientGender;
            order.PatientAddress = requisition.PatientAddress;
            order.PatientBed = requisition.PatientBed;
            order.PatientCivilStatus = requisition.PatientCivilStatus;
            order.PatientMedicalRecordId = requisition.PatientMedicalRecordId;

            order.PatientClientId = requisition.PatientClientId;
            order.PatientPrimaryPhysicianId = requisition.PatientPrimaryPhysicianId;
            order.PatientRoomId = requisition.PatientRoomId;
            order.PatientUnitId = requisition.PatientUnitId;

            order.PatientZipCodeId = requisition.PatientZipCodeId;
            order.PatientZipCodeExtra = requisition.PatientZipCodeExtra;
            order.PatientCityId = requisition.PatientCityId;
            order.PatientStateId = requisition.PatientStateId;
            order.PatientCountryId = requisition.PatientCountryId;

            order.Priority = requisition.Priority;
            order.IsOnHold = requisition.IsOnHold;
            // OrderDate and CollectionDate use the local clock, while LastModifiedDate uses the
            // server time that the context reports.
            order.OrderDate = DateTime.Now;
            order.ReceivedDate = requisition.ReceivedDate;
            order.CollectionDate = DateTime.Now;
            order.LastModifiedDate = context.GetServerTime();
            order.BillingUnits = requisition.BillingUnits;
            order.TravelFeeType = requisition.TravelFeeType;
            order.ReportComment = requisition.ReportComment;
            order.RequisitionComments = requisition.RequisitionComments;
            order.OrderEntryAlert = requisition.OrderEntryAlert;           
            order.BillingInfoType = requisition.BillingInfoType;
            order.EmployerId = requisition.EmployerId;
            order.CollectedById = requisition.CollectedById;
            order.ExternalCollectedBy = requisition.ExternalCollectedBy;
            order.AttorneyId = requisition.AttorneyId;
            order.InjuryDate = requisition.InjuryDate;
            order.RelatedToEmployment = requisition.RelatedToEmployment;
            order.RelatedToAuto = requisition.RelatedToAuto;
            order.Fasting = requisition.Fasting;

            LoadAoeFromRequisition(order, requisition);

            order.OrderActionLogs = new List<OrderActionLog>();

            // order.Specimens must already be a collection, because Add is called on it directly.
            // Each specimen becomes a fresh Order_Specimen carrying the amount, the automatic flag
            // and the type.
            if (requisition.Specimens != null && requisition.Specimens.Any())
            {
                foreach (var requisitionSpecimen in requisition.Specimens)
                {
                    order.Specimens.Add(new Order_Specimen
                    {
                        Ammount = requisitionSpecimen.Ammount,
                        Automatic = requisitionSpecimen.Automatic,
                        SpecimenType = requisitionSpecimen.SpecimenType,
                        SpecimenTypeId = requisitionSpecimen.SpecimenTypeId,
                    });
                }
            }    
            // ScheduleTimes is the same object as on the requisition. Physicians and collection
            // sites are put into new lists, but those lists hold the same entities.
            order.ScheduleTimes = requisition.ScheduleTimes;
            order.Physicians = requisition.Physicians.ToList();
            order.CollectionSites = requisition.CollectionSites.ToList();
           
            // A null or empty comment list iterates an empty list, so no comments are added. Each
            // copied comment keeps its original date, author and origin instead of being
            // restamped.
            foreach (var internalComment in requisition.InternalComments != null && requisition.InternalComments.Any() ?  requisition.InternalComments.ToList() : new List<RequisitionInternalComment>())
            {
                order.InternalComments.Add(new OrderInternalComment
                {
                    Text = internalComment.Text,
                    EmployeeId = internalComment.EmployeeId,
                    Origin = internalComment.Origin,
                    Date = internalComment.Date
                });
            }

            SetAdditionalCopyFromRequisition(order, requisition);
                 
            // Tests are copied before UpdateHasPendingResults runs, because that method reads them
            // through SingleLinks.
            CopyOrderTests(context, requisition, order);

            UpdateHasPendingResults(order);

            // The Any guard keeps All from being vacuously true on an empty list. The new order is
            // set to Reported only when it has tests and every one of them is a ProfileTestParent;
            // otherwise it keeps its default status.
            var requisitionTestsAllCBS =
                requisition.Tests.Any() ?
                requisition.Tests.All(t => t.Test.Type == TestType.ProfileTestParent) : false;

            if (requisition.Tests.Any() && requisitionTestsAllCBS)
            {
                order.Status = OrderStatus.Reported;
            }

            return order;
        }

        /// <summary>
        /// Copies each requisition AOE answer (test, question, text and comments) into a new
        /// OrderAnswer that points back at the order. A null order or requisition throws. A missing
        /// answer list on the order is created first, and a null answer list on the requisition
        /// adds nothing.
        /// </summary>
        private static void LoadAoeFromRequisition(Order order, Requisition requisition)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }
            if (requisition == null)
            {
                throw new ArgumentNullException("requisition");
            }
            if (order.Answers == null)
            {
                order.Answers = new List<OrderAnswer>();
            }

            if (requisition.Answers == null)
            {
                return;
            }

            foreach (var requisitionAnswer in requisition.Answers)
            {
                var order_Answer = new OrderAnswer
                {
                    TestId = requisitionAnswer.TestId,
                    QuestionId = requisitionAnswer.QuestionId,
                    Text = requisitionAnswer.Text,
                    Comments = requisitionAnswer.Comments,
                    Order = order
                };

                order.Answers.Add(order_Answer);
            }
        }

        /// <summary>
        /// Updates the has pending results flag.
        /// </summary>
        /// <param name="self">The self.</param>
        public static void UpdateHasPendingResults(Order self)
        {
            // A cancelled order never counts as having pending results, whatever state its tests
            // are in.
            if (self.Status == OrderStatus.Cancelled)
            {
                self.HasPendingResults = 0;  //Cancelled;
                return;
            }

            // The flag is an int, set to 1 when any single link is not cancelled, is not a
            // ProfileTestParent and still has NoResults, and set to 0 otherwise.
            var hasPendingResults = self.SingleLinks().Any(t => !t.Cancelled && t.Test.Type != TestType.ProfileTestParent &&
                                                                t.Status == TestStatus.NoResults);

            self.HasPendingResults = hasPendingResults ? 1 : 0; //No Cancelled no Profile CBC and NoResults
        }

        /// <summary>
        /// Converts each requisition additional copy into an order copy through
        /// AdditionalCopyHelper, points it at the order and adds it. A requisition with no copies
        /// leaves the order's copy list as it was.
        /// </summary>
        private static void SetAdditionalCopyFromRequisition(Order order, Requisition requisition)
        {
            if (requisition.AdditionalCopies == null || requisition.AdditionalCopies.Count == 0)
            {
                return;
            }

            if (order.AdditionalCopies == null)
            {
                order.AdditionalCopies = new List<OrderAdditionalCopy>();
            }

            foreach (var additionalCopies in requisition.AdditionalCopies)
            {
                var newOrderAdditionalCopy = AdditionalCopyHelper.ConvertFromRequisitionToOrder(additionalCopies);
                newOrderAdditionalCopy.Order = order;
                order.AdditionalCopies.Add(newOrderAdditionalCopy);
            }
        }

        /// <summary>
        /// Creates one order test through context.New for each requisition test. It copies test,
        /// level, parent, physician, placer number, medical necessity and reference-lab billing
        /// type, and assigns the requisition's Documents collection itself. Each new test is added
        /// to the order and inserted. The requisition list is snapshotted with ToList before the
        /// loop. A null or empty test list returns before the ABN step.
        /// </summary>
        public static void CopyOrderTests(IUnitOfWork context, Requisition requisition, Order order)
        {
            if (requisition.Tests == null || requisition.Tests.Count < 1)
            {
                return;
            }

            foreach (var test in requisition.Tests.ToList())
            {
                var o_test = context.New<M2MOrderTest>();
                o_test.TestId = test.TestId;
                o_test.Level = test.Level;
                o_test.ParentTestId = test.ParentTestId;
                o_test.PhysicianId = test.PhysicianId;
                o_test.Documents = test.Documents;
                o_test.Order = order;
                o_test.PlacerOrderNumber = test.PlacerOrderNumber;
                o_test.MedicalNecessityType = test.MedicalNecessityType;
                o_test.ReferenceLabBillingType = test.ReferenceLabBillingType;

                order.Tests.Add(o_test);

                context.Insert(o_test);

            }

            CalculateAbnStatusWhenConvert(requisition, order);
        }

        private static void CalculateAbnStatusWhenConvert(Requisition requisition, Order order)
        {
        }

        private static void CalculateAbnStatusWhenBillingInfoUpdated(Order order)
        {
        }

        /// <summary>
        /// Refreshes the dispatcher-billing charges; a cancelled order is left untouched. The
        /// patient-responsibility level is raised first, and then either the refresh with patient
        /// responsibility or the refresh without it runs, the latter with DoNotBill as its status
        /// argument.
        /// </summary>
        public static void UpdatePrice(this Order order, IUnitOfWork context, bool usePatientResponsibility = false)
        {
            if (order.Status == OrderStatus.Cancelled)
            {
                return;
            }

            RefreshPatientResponsibilityLevel(order);

            var insuranceInvoice = new InsuranceInvoiceBussinesObject(context);
            if (order.IsPatientResponsibilityEnabled(usePatientResponsibility))
            {
                insuranceInvoice.RefreshInvoiceChargesWithPatientResponsibility(
                    order, BillableType.DispatcherBillings, true);
            }
            else
            {
                insuranceInvoice.RefreshInvoiceChargesWithoutPatientResponsibility(
                   order, BillableType.DispatcherBillings, BillChargeStatus.DoNotBill, true);
            }
        }

        /// <summary>
        /// Uses the same cancel guard and responsibility-level step as UpdatePrice, but rebuilds
        /// the order charges from the given invoice, always without patient responsibility.
        /// </summary>
        public static void UpdatePricesFromInvoice(Order order, InvoiceOrder invoice, IUnitOfWork context)
        {
            if (order.Status == OrderStatus.Cancelled)
            {
                return;
            }

            RefreshPatientResponsibilityLevel(order);

            var insuranceInvoice = new InsuranceInvoiceBussinesObject(context);
            insuranceInvoice.RefreshOrderChargesFromInvoiceWithoutPatientResponsibility(order, invoice);
        }


        /// <summary>
        /// Refreshes only the additional-fee charges, without patient responsibility and with false
        /// as the last flag where UpdatePrice passes true, then recomputes the billing status. It
        /// has no cancelled-order guard.
        /// </summary>
        public static void UpdateAdditionalFeesPriceFromOutSide(Order order, IUnitOfWork context)
        {
            var insuranceInvoice = new InsuranceInvoiceBussinesObject(context);
            insuranceInvoice.RefreshInvoiceChargesWithoutPatientResponsibility(
                order, BillableType.AdditionalFees, BillChargeStatus.DoNotBill, false);
            UpdateBillingStatus(order);
        }

        /// <summary>
        /// Derives BillingStatus and RebillingLevel from the order's pending charges and invoices.
        /// A pending rebill wins outright: the status becomes Pending and the level 1. Otherwise
        /// the branches are tested in this order: pending charges with no invoice give Pending; no
        /// pending charges and no invoice give Paid if any payment exists and Waved if not; pending
        /// charges with an invoice give PartialBilled; then Billed or Paid depending on the invoice
        /// state. If no branch matches, the previous BillingStatus stays.
        /// </summary>
        public static void UpdateBillingStatus(this Order order)
        {
            // RebillingLevel is reset first, so it ends at 0 on every path except the rebill one.
            order.RebillingLevel = 0;
            var userInfo = new PendingChargesInfo(order);

            if (userInfo.HasPendingToRebill)
            {
                order.BillingStatus = BillingStatus.Pending;
                order.RebillingLevel = 1;
                return;
            }

            // InvoicesInfo is disposed when this block ends, before the DFT status is adjusted
            // below.
            using (var invoicesInfo = new InvoicesInfo(order))
            {
                //si tiene pending los charges y no tiene ninguna factura
                if (userInfo.HasPending && !invoicesInfo.HasAnyInvoice)
                {
                    order.BillingStatus = BillingStatus.Pending;
                }
                //si no tiene pending los charges y no tiene ninguna factura
                else if (!userInfo.HasPending && !invoicesInfo.HasAnyInvoice)
                {
                    order.BillingStatus = invoicesInfo.HasAnyPayment ? BillingStatus.Paid : BillingStatus.Waved;
                }
                //si tiene pending los charges y tiene alguna factura (Partial)
                else if (userInfo.HasPending && invoicesInfo.HasAnyInvoice)
                {
                    order.BillingStatus = BillingStatus.PartialBilled;
                }
                //si no tiene pending los charges y tiene alguna factura (Billed)
                else if (!userInfo.HasPending && invoicesInfo.HasPending)
                {
                    order.BillingStatus = BillingStatus.Billed;
                }
                //si no tiene pending los charges y tiene alguna factura (Paid)
                else if (!userInfo.HasPending && invoicesInfo.OnlyHasPaid)
                {
                    order.BillingStatus = BillingStatus.Paid;
                }
            }
            //Cuando entra con un estatus de WAVED quiere decir que viene de un requisition 
            //con estatus WAVED pero las tests aun se estan procesando.
            if(order.DftBillingStatus == BillingStatus.Waved && order.BillingStatus != BillingStatus.Waved)
            {
                // Example: a DFT status of Waved with the order now Billed becomes Pending; a DFT
                // status of Pending with the order now Waved becomes Waved through the next check.
                order.DftBillingStatus = BillingStatus.Pending;
            }
            //Si se aplica el waive a la order entonces se deja el DFT en WAVED siempre para 
            //indicar que el requisition fue WAVED.
            if (order.BillingStatus == BillingStatus.Waved)
            {
                order.DftBillingStatus = BillingStatus.Waved;
            } 
        }

        /// <summary>
        /// Refreshes procedure, organism and sensitivity charges in one call by combining the
        /// BillableType flags with |. It picks the path with or without patient responsibility as
        /// UpdatePrice does, but passes false as the last flag. Unlike UpdatePrice, it neither
        /// skips cancelled orders nor raises the responsibility level.
        /// </summary>
        public static void UpdateMicrobiologyPrice(this Order order, IUnitOfWork context, bool usePatientResponsibility = false)
        {
            var isPatientResponsibilityEnabled = order.IsPatientResponsibilityEnabled(usePatientResponsibility);
            var insuranceInvoice = new InsuranceInvoiceBussinesObject(context);
            if (isPatientResponsibilityEnabled)
            {
                insuranceInvoice.RefreshInvoiceChargesWithPatientResponsibility(
                    order, BillableType.Procedures | BillableType.Organisms | BillableType.Sensitivity, false);
            }
            else
            {
                insuranceInvoice.RefreshInvoiceChargesWithoutPatientResponsibility(order,
                    BillableType.Procedures | BillableType.Organisms | BillableType.Sensitivity,
                    BillChargeStatus.DoNotBill, false);
            }
        }

        /// <summary>
        /// Gets the billing tests. This means Test available and do not make part of a Panel/Profile and are not CBC.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns>The billing perfomed tests of the order.</returns>
        internal static IEnumerable<BillTestChargeViewModel> GetBillingTests(Order order)
        {
            // Starts from root tests that are not already Billed, have no billing rules and are
            // not cancelled. Results are produced lazily with yield, so the order is read as the
            // caller enumerates.
            var singlesTests = order.RootTests().Where(m => m.BillingLevel != BillChargeStatus.Billed && !m.HasBillingRules() && !m.Cancelled);

            foreach (var allTest in singlesTests)
            {
                // For a profile or panel, each member found among the order's tests and free of
                // billing rules is returned instead of the parent. The parent itself is returned
                // only when no members came back, hasTests is false and the panel has no
                // unavailable tests.
                if (allTest.Test.Type == TestType.Profile || allTest.Test.Type == TestType.Panel)
                {
                    bool hasTests;
                    var billeableTests = GetBillingTests(order, allTest.Test, out hasTests).ToList();

                    foreach (var test in billeableTests)
                    {
                        // Members that are not present among the order's non-cancelled tests are
                        // skipped.
                        var orderTest = order.NotCancelledTests().FirstOrDefault(t => t.TestId == test.Id);
                        if (orderTest == null)
                        {
                            continue;
                        }

                        if ((test.Type != TestType.Profile && test.Type != TestType.Panel) || !order.HasUnavailableTestsForPanel(orderTest))
                        {
                            if (!orderTest.HasBillingRules())
                            {
                                yield return new BillTestChargeViewModel { Test = orderTest.Test, Status = orderTest.BillingLevel };
                            }
                        }
                    }

                    if (billeableTests.Any() || hasTests || order.HasUnavailableTestsForPanel(allTest))
                    {
                        continue;
                    }
                }

                yield return new BillTestChargeViewModel { Test = allTest.Test, Status = allTest.BillingLevel };
            }
        }

        private static IEnumerable<Test> GetBillingTests(Order order, Test test, out bool hasTests)
        {
            hasTests = false;
            return Enumerable.Empty<Test>();
        }

        /// <summary>
        /// Loads the listed orders together with their invoice data in one query, waives each order
        /// fully, and commits once at the end, so all the waivers are saved together.
        /// </summary>
        public static void WaiveOrders(IEnumerable<int> orderIds, IUnitOfWork context)
        {
            var temOrders = context.GetRepository<Order>().GetAll(false).Include(t => t.InvoiceDatas).
                Where(t => orderIds.Contains(t.Id)).ToArray();

            foreach (var order in temOrders)
            {
                WaiveFull(order, context);
            }

            context.Commit(true);
        }

        /// <summary>
        /// Visits each Unbilled charge of the order and sets its status through
        /// InvoiceBaseBussinesLogic according to its billable type. Item-based types become Waved
        /// by item id. Sensitivity charges are keyed by the organism id, which must have a value.
        /// Dispatcher billings are left as they are, and any other type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void WaiveFull(Order order, IUnitOfWork context)
        {
            var invoiceBase = new InvoiceBaseBussinesLogic(context);

            foreach (var charge in order.InvoiceDatas.Where(m => m.Status == BillChargeStatus.Unbilled))
            {
                var billableType = charge.GetBillableType();
                switch (billableType)
                {
                    case BillableType.IndividualTest:
                    case BillableType.Procedures:
                    case BillableType.AdditionalFees:
                    case BillableType.TravelFee:
                    case BillableType.Organisms:
                        invoiceBase.SetChargeWithStatus(order.Id, charge.ItemId(), charge.OtherTestId, charge.GetBillableType(), BillChargeStatus.Waved);
                        break;
                    case BillableType.Sensitivity:
                        invoiceBase.SetChargeWithStatus(order.Id, charge.SensitivityOrganismId.Value, charge.OtherTestId, charge.GetBillableType(),
                            BillChargeStatus.Waved);
                        break;
                    // A TestTypeParent charge is not waived. Instead, each test linked to its
                    // billing rule, and each of that test's parents, is marked Billed as an
                    // individual test.
                    case BillableType.TestTypeParent:
                        var parentTests = order.NotCancelledTests().Where(m => m.TestBillingRules.Any(r => r.Id == charge.TestBillingRuleId));

                        foreach (var test in parentTests)
                        {
                            invoiceBase.SetChargeWithStatus(order.Id, test.TestId, null, BillableType.IndividualTest,
                                BillChargeStatus.Billed);

                            var testParentIds = test.GetParentIds();
                            foreach (var parentId in testParentIds)
                            {
                                invoiceBase.SetChargeWithStatus(order.Id, parentId, null,
                                    BillableType.IndividualTest, BillChargeStatus.Billed);
                            }
                        }
                        break;
                    case BillableType.DispatcherBillings:
                        //No se puede Waivear de esta manera los Additional Fess.
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // HasWaivedCharges is recomputed from all invoice data after the loop, and the billing
            // status then follows from the new charge states.
            order.HasWaivedCharges = order.InvoiceDatas.Any(m => m.Status == BillChargeStatus.Waved);
            UpdateBillingStatus(order);
        }

        /// <summary>
        /// Turns the type into an id with GetId and loads that travel fee; a missing row gives
        /// null.
        /// </summary>
        public static TravelFee GetTravelFee(IUnitOfWork context, TravelFeeType type)
        {
            var travelFeeId = GetId(type);
            return context.GetRepository<TravelFee>().GetAll(false).FirstOrDefault(t => t.Id == travelFeeId);
        }

        /// <summary>
        /// PerMile maps to id 1, and every other travel-fee type maps to id 2.
        /// </summary>
        public static int GetId(this TravelFeeType type)
        {
            return (type == TravelFeeType.PerMile ? 1 : 2);
        }
        
        /// <summary>
        /// Refresh the Travel fee order charge information.
        /// </summary>
        /// <param name="order">Represents the order data.</param>
        public static void RefreshTravelFeeInformation(Order order, int billingUnits, bool isPerMile, IUnitOfWork context)
        {
            // The units and type are stored on the order before the refresh, so the travel-fee
            // charge is recomputed from them; a false isPerMile selects PerMileExtra. The billing
            // status is recomputed afterwards.
            order.BillingUnits = billingUnits;
            
            order.TravelFeeType = isPerMile ? TravelFeeType.PerMile : TravelFeeType.PerMileExtra;

            var insuranceInvoice = new InsuranceInvoiceBussinesObject(context);
            insuranceInvoice.RefreshInvoiceChargesWithoutPatientResponsibility(
                order, BillableType.TravelFee, BillChargeStatus.DoNotBill, true);
            UpdateBillingStatus(order);
        }

        ///<summary>Return (if the number if correct) the date of the number. Otherwise, returns nothing <see cref="Nullable"/>.</summary>
        public static DateTime? IsValidNumber(string entryCode)
        {
            // entryCode must not be null, because Length is read outside the try block. Only codes
            // of exactly 11 characters are considered.
            if (entryCode.Length != 11)
            {
                return null;
            }

            try
            {
                var sequential = entryCode.Substring(entryCode.Length - 5);

                int seq;
                // The sequence must parse and be at least 1, so "00000" is rejected. The two year
                // digits get a "20" prefix, so only years 2000 to 2099 can come out.
                if (sequential.Length != 5 || !int.TryParse(sequential, out seq) || seq < 1)
                {
                    return null;
                }

                var day = entryCode.Substring(0, 2);
                var month = entryCode.Substring(2, 2);
                var year = "20" + entryCode.Substring(4, 2);

                // The code is MMDDYY followed by a five-digit sequence, as the order triggers and
                // CodeCalculatorHelper write it (the variables above are named the other way round),
                // so the DateTime arguments are year, then the characters at positions 0-1, then
                // those at 2-3. Any out-of-range part throws and is caught, so an impossible date
                // returns null rather than failing.
                return new DateTime(int.Parse(year), int.Parse(day), int.Parse(month));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps an order status to display colors: Pending is yellow with black text, Partially
        /// salmon with white, Final and FollowUp orange with black, Reported green with white, and
        /// Cancelled black with white. Any other status keeps a white background with black text.
        /// </summary>
        public static Shape GetOrderStatusColors(OrderStatus orderStatus)
        {
            Shape shape;

            var background = Color.White;
            var foreground = Color.Black;

            switch (orderStatus)
            {
                case OrderStatus.Pending:
                    background = Color.Yellow;
                    foreground = Color.Black;
                    break;
                case OrderStatus.Partially:
                    background = Color.Salmon;
                    foreground = Color.White;
                    break;
                case OrderStatus.Final:
                case OrderStatus.FollowUp:
                    background = Color.Orange;
                    foreground = Color.Black;
                    break;
                case OrderStatus.Reported:
                    background = Color.Green;
                    foreground = Color.White;
                    break;
                case OrderStatus.Cancelled:
                    background = Color.Black;
                    foreground = Color.White;
                    break;
            }
            shape.Background = background;
            shape.Foreground = foreground;
            return shape;
        }

        /// <summary>
        /// Keeps orders placed on or after minOrderDate that changed after lastReportedDate. Orders
        /// never modified are judged by OrderDate, modified ones by ModifiedDate, and cancelled
        /// ones also by CancelledDate. The cancelled status is compared through its EnumHelper
        /// string, which is computed once before the query.
        /// </summary>
        public static IQueryable<Order> GetOrdersLogToBeReportedDestinations(IQueryable<Order> orders, DateTime lastReportedDate, DateTime minOrderDate)
        {
            var canceledStatusText = EnumHelper.ValueToString(OrderStatus.Cancelled, true);
            return orders.Where(o => o.OrderDate >= minOrderDate &&
                                     ((o.ModifiedDate == null && o.OrderDate > lastReportedDate) ||
                                      (o.ModifiedDate != null && o.ModifiedDate > lastReportedDate) ||
                                      (o.Status.ToString() == canceledStatusText && o.CancelledDate != null && o.CancelledDate > lastReportedDate)));
        }

        /// <summary>
        /// Keeps orders from minOrderDate onward that have a non-cancelled test released at or
        /// after lastReportedDate. It also keeps orders cancelled after lastReportedDate that still
        /// have at least one test that is Final or released.
        /// </summary>
        public static IQueryable<Order> GetOrdersToBeReportedDestinations(IQueryable<Order> orders, DateTime lastReportedDate, DateTime minOrderDate)
        {
            var canceledStatusText = EnumHelper.ValueToString(OrderStatus.Cancelled, true);
            var testFinalText = EnumHelper.ValueToString(TestStatus.Final, true);

            //Se usa la canceled en caso de que en la orden entren solo 1 test y se hayan cancelado.
            return orders.Where(o => o.OrderDate >= minOrderDate &&
                                        (o.Tests.Any(t => !t.Cancelled && t.Released && t.ReleasedDate >= lastReportedDate) ||
                                        (o.Status.ToString() == canceledStatusText && o.CancelledDate != null
                                        && o.CancelledDate > lastReportedDate && (o.Tests.Count(z => z.Status.ToString() == testFinalText || z.Released)) > 0)));
        }

        /// <summary>
        /// Flattens the orders into their additional copies and keeps only the copies whose order
        /// has a non-cancelled test released at or after lastReportedDate.
        /// </summary>
        public static IQueryable<AdditionalCopy> GetOrdersToBeReportedForAdditionalCopies(IQueryable<Order> orders, DateTime lastReportedDate)
            => orders.SelectMany(c => c.AdditionalCopies).Where(c => c.Order.Tests.Any(t => !t.Cancelled && t.Released && t.ReleasedDate >= lastReportedDate));

        /// <summary>
        /// An order with no dispatch timestamp qualifies with any released, non-cancelled test.
        /// Once it has a timestamp, it needs a test released after that time, and this second
        /// branch does not check Cancelled.
        /// </summary>
        public static IQueryable<Order> GetOrdersToBeReported(IQueryable<Order> orders)
        {
            return orders.Where(o => (!o.DispatchedToPracticeFusion.HasValue && o.Tests.Any(t => !t.Cancelled && t.Released)) ||
                                     (o.DispatchedToPracticeFusion.HasValue && o.Tests.Any(t => t.Released && t.ReleasedDate != null &&
                                            o.DispatchedToPracticeFusion < t.ReleasedDate)));
        }

        /// <summary>
        /// Sums the prices of billed entities whose invoice is neither Rebilled nor Voided, then
        /// adds the Paid amounts of the rebill data. Example: entities of 100 on an open invoice
        /// and 40 on a voided one, plus 25 paid on rebills, give 125.
        /// </summary>
        public static decimal Billed(this Order order)
        {
            return 0m + order.BilledEntities.Where(t => t.Invoice.Status != InvoiceBillingStatus.Rebilled &&
                 t.Invoice.Status != InvoiceBillingStatus.Voided).Sum(t => t.Price) + order.RebillData.Sum(t => t.Paid);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void SetAdditionalFeesFromRelatedEntry(IRepository<Order> repository, Order order)
        {

            if (order == null)
            {
                return;
            }

            if (order.RelatedEntryId == null)
            {
                return;
            }

            repository.GetById(order.RelatedEntryId.Value);
        }

        /// <summary>
        /// Replaces the order's additional copies with new copies of those on the order that
        /// RelatedEntryId points to, including fresh TestSelected entries. It returns with no
        /// change when the order, the id or that related order is missing.
        /// </summary>
        public static void SetAdditionalCopiesFromRelatedEntry(IRepository<Order> repository, Order order)
        {
            if (order == null)
            {
                return;
            }

            if (order.RelatedEntryId == null)
            {
                return;
            }

            var oldOrderAdditionalFee = repository.GetById(order.RelatedEntryId.Value);
            if (oldOrderAdditionalFee == null)
            {
                return;
            }

            order.AdditionalCopies = oldOrderAdditionalFee.AdditionalCopies.Select(c =>
                new OrderAdditionalCopy
                {
                    Active = c.Active,
                    DestinationId = c.DestinationId,
                    Attention = c.Attention,
                    Body = c.Body,
                    Email = c.Email,
                    Fax = c.Fax,
                    Tests = c.Tests.Select(t => new TestSelected
                    {
                        Active = t.Active,
                        IsSelected = t.IsSelected,
                        Level = t.Level,
                        TestId = t.TestId,
                    }).ToList(),
                }).ToList();
        }

        /// <summary>
        /// Overrides the collection and received dates only when the job data supplies them. If the
        /// data carries a comment, it is appended with that comment's own author, origin and date.
        /// </summary>
        public static void SetOrderData(Order order, IUnitOfWork context, RequisitionToOrderJobData data)
        {
            if (data.CollectionDate != null)
            {
                order.CollectionDate = data.CollectionDate.Value;
            }

            if (data.ReceivedDate != null)
            {
                order.ReceivedDate = data.ReceivedDate.Value;
            }

            if (data.Comment != null)
            {
                order.InternalComments.Add(new OrderInternalComment
                                               {
                                                   Text = data.Comment.Text,
                                                   EmployeeId = data.Comment.EmployeeId,
                                                   Origin = data.Comment.Origin,
                                                   Date = data.Comment.Date
                                               });
            }
        }

        /// <summary>
        /// Starts change monitoring on the order through an OrderChangesMonitor and appends the
        /// resulting action log, tagged with location and user, to the order's logs. A null order
        /// is ignored, and a missing log list is created. The monitor is disposed when the block
        /// ends, after the log has been added.
        /// </summary>
        public static void AddOrderLog(Order order, LocationType location, int? employeeId, IUnitOfWork context)
        {
            if (order == null)
            {
                return;
            }

            if (order.OrderActionLogs == null)
            {
                order.OrderActionLogs = new List<OrderActionLog>();
            }

            using (var monitor = new OrderChangesMonitor(context))
            {
                var log = monitor.StartMonitoringObject(order, new ActionLogMetadata
                {
                    Location = location,
                    UserId = employeeId
                }) as OrderActionLog;

                order.OrderActionLogs.Add(log);
            }
        }

        /// <summary>
        /// Adds an internal comment to the given order (the parameter is named requisition), with
        /// the text trimmed and upper-cased using invariant rules and stamped with the local time.
        /// A null order throws, and text must not be null.
        /// </summary>
        public static void AddInternalComment(Order requisition, LocationType location, string text, int? employeeId = null)
        {
            if (requisition == null)
            {
                throw new ArgumentNullException("requisition");
            }

            var comment = new OrderInternalComment
            {
                EmployeeId = employeeId,
                Text = text.Trim().ToUpperInvariant(),
                Date = DateTime.Now,
                Origin = location
            };

            if (requisition.InternalComments == null)
            {
                requisition.InternalComments = new List<OrderInternalComment>();
            }

            requisition.InternalComments.Add(comment);
        }

        /// <summary>
        /// Builds lock captions for the given orders from their billing lock employee. An order
        /// without one gets empty name parts.
        /// </summary>
        public static List<string> GetOrdersCaptionForBill(List<int> orderIds, IUnitOfWork context)
        {
            var data =
                context.GetRepository<Order>().GetAll(false)
                    .Where(t => orderIds.Contains(t.Id))
               .Select(t => new OrderLockedInformation
            {
                OrderCode = t.CodeValue,
                PatientFirstName = t.PatientFirstName,
                PatientLastName = t.PatientLastName,
                ClientName = t.PatientClient.Name,
                EmployeeLastName =
                    (t.BillLockEmployee != null ? t.BillLockEmployee.LastName : ""),
                EmployeeFirstName =
                    (t.BillLockEmployee != null ? t.BillLockEmployee.FirstName : "")
            }).ToList();

            return GetOrdersCaptions(data);
        }

        /// <summary>
        /// Same as the billing captions, but the names come from the toxicology lock employee.
        /// </summary>
        public static List<string> GetOrdersCaptionForToxicology(List<int> orderIds, IUnitOfWork context)
        {
            var data =
                context.GetRepository<Order>().GetAll(false)
                    .Where(t => orderIds.Contains(t.Id))
               .Select(t => new OrderLockedInformation
               {
                   OrderCode = t.CodeValue,
                   PatientFirstName = t.PatientFirstName,
                   PatientLastName = t.PatientLastName,
                   ClientName = t.PatientClient.Name,
                   EmployeeLastName =
                       (t.ToxicologyLockEmployee != null ? t.ToxicologyLockEmployee.LastName : ""),
                   EmployeeFirstName =
                       (t.ToxicologyLockEmployee != null ? t.ToxicologyLockEmployee.FirstName : "")
               }).ToList();

            return GetOrdersCaptions(data);
        }

        /// <summary>
        /// Reduces the orders to their ids and queries them again, so the captions come from stored
        /// data rather than from the objects passed in.
        /// </summary>
        public static List<string> GetOrdersCaptionsForNormalResults(IEnumerable<Order> orders, IUnitOfWork context)
        {
            return GetOrdersCaptionsForNormalResults(orders.Select(t => t.Id).ToList(), context);
        }

        /// <summary>
        /// Same caption query, with the names taken from the results lock employee.
        /// </summary>
        public static List<string> GetOrdersCaptionsForNormalResults(List<int> orderIds, IUnitOfWork context)
        {
            var data =
                context.GetRepository<Order>().GetAll(false)
                    .Where(t => orderIds.Contains(t.Id))
               .Select(t => new OrderLockedInformation
               {
                   OrderCode = t.CodeValue,
                   PatientFirstName = t.PatientFirstName,
                   PatientLastName = t.PatientLastName,
                   ClientName = t.PatientClient.Name,
                   EmployeeLastName =
                       (t.ResultsLockEmployee != null ? t.ResultsLockEmployee.LastName : ""),
                   EmployeeFirstName =
                       (t.ResultsLockEmployee != null ? t.ResultsLockEmployee.FirstName : "")
               }).ToList();

            return GetOrdersCaptions(data);
        }

        /// <summary>
        /// Reduces the orders to ids and requeries them, as the normal-results overload does.
        /// </summary>
        public static List<string> GetOrdersCaptionsForMicrobiologyResults(IEnumerable<Order> orders, IUnitOfWork context)
        {
            return GetOrdersCaptionsForMicrobiologyResults(orders.Select(t => t.Id).ToList(), context);
        }
        /// <summary>
        /// Same caption query, with the names taken from the microbiology lock employee.
        /// </summary>
        public static List<string> GetOrdersCaptionsForMicrobiologyResults(List<int> orderIds, IUnitOfWork context)
        {
            var data =
                context.GetRepository<Order>().GetAll(false)
                    .Where(t => orderIds.Contains(t.Id))
               .Select(t => new OrderLockedInformation
               {
                   OrderCode = t.CodeValue,
                   PatientFirstName = t.PatientFirstName,
                   PatientLastName = t.PatientLastName,
                   ClientName = t.PatientClient.Name,
                   EmployeeLastName =
                       (t.MicrobiologyLockEmployee != null ? t.MicrobiologyLockEmployee.LastName : ""),
                   EmployeeFirstName =
                       (t.MicrobiologyLockEmployee != null ? t.MicrobiologyLockEmployee.FirstName : "")
               }).ToList();

            return GetOrdersCaptions(data);
        }

        /// <summary>
        /// Formats each row as "code (Last, First - Client) LOCKED BY EmpLast, EmpFirst". When
        /// there is no lock employee, the tail reads "LOCKED BY , ".
        /// </summary>
        private static List<string> GetOrdersCaptions(IEnumerable<OrderLockedInformation> lockedInformations)
        {
            return lockedInformations.Select(t => t.OrderCode + " (" + t.PatientLastName + ", " +
                t.PatientFirstName + " - " + t.ClientName + ") LOCKED BY " + t.EmployeeLastName + ", " + t.EmployeeFirstName).ToList();
        }
        
        /// <summary>
        /// Loads the order eagerly with its tests, their test definitions, the reflex rules with
        /// their client, test and match lists, and each test's reflex owner and parent, so the rule
        /// matching that follows has them in memory. An unknown id does nothing.
        /// </summary>
        public static void ApplyReflexiveRules(IRepository<Order> repository, int orderId, IUnitOfWork context)
        {
            var temOrder = repository.GetAll(false).Where(o => o.Id == orderId).Include(o => o.Tests).
               Include(o => o.Tests.Select(m => m.Test)).
               Include(o => o.Tests.Select(m => m.Test.ReflexRules)).
               Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.Clients))).
               Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.Tests))).
               Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.AlphaMatches))).
               Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.MicrobiologyMatches))).
               Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.MicrobiologyAlphaMatches))).
               Include(o => o.Tests.Select(m => m.ReflexOwner)).
               Include(o => o.Tests.Select(m => m.ReflexParent)).FirstOrDefault();

            if (temOrder == null)
            {
                return;
            }
            ApplyReflexiveRules(repository, temOrder, context);
        }

        /// <summary>
        /// Starts monitoring the order, applies each matching reflex rule of its eligible tests,
        /// and then logs the changes through StandingOrderHelper. The rule list is built in full
        /// with ToList before any rule runs, so tests added by ApplyReflexiveRule do not alter the
        /// sequence being enumerated.
        /// </summary>
        public static void ApplyReflexiveRules(IRepository<Order> repository, Order order, IUnitOfWork context)
        {
            if (order == null)
            {
                return;
            }

            var monitor = new OrderChangesMonitor(context);

            monitor.StartMonitoringObject(order);

            // Only non-cancelled tests that are not yet the reflex parent of any order test are
            // used, so running this again does not reflex from the same test twice.
            foreach (var test in order.NotCancelledTests().Where(
                r => order.Tests.All(m => m.ReflexParentId != r.Id)).
                SelectMany(r => M2MOrderTestHelper.GetMatchReflexiveRules(r)).ToList())
            {
                ApplyReflexiveRule(order, test);
            }

            StandingOrderHelper.LogSystemChanges(monitor, context);
        }

        /// <summary>
        /// Loads the order with the same includes as ApplyReflexiveRules. It reports whether any
        /// non-cancelled level-0 test that has both a reflex owner and a reflex parent no longer
        /// matches that rule against its parent, according to ReflexRuleHelper.Match. A missing
        /// order gives false.
        /// </summary>
        public static bool HasMismatchRules(IRepository<Order> repository, int orderId)
        {
            var temOrder = repository.GetAll(false).Where(o => o.Id == orderId).Include(o => o.Tests).
              Include(o => o.Tests.Select(m => m.Test)).
              Include(o => o.Tests.Select(m => m.Test.ReflexRules)).
              Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.Clients))).
              Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.Tests))).
              Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.AlphaMatches))).
              Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.MicrobiologyMatches))).
              Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.MicrobiologyAlphaMatches))).
              Include(o => o.Tests.Select(m => m.ReflexOwner)).
              Include(o => o.Tests.Select(m => m.ReflexParent)).FirstOrDefault();

            if (temOrder != null)
            {
                return temOrder.Tests.Any(r => !r.Cancelled && r.ReflexParent != null && r.ReflexOwner != null && 
                        r.Level == 0 && !ReflexRuleHelper.Match(r.ReflexOwner, r.ReflexParent));
            }

            return false;
        }

        /// <summary>
        /// Finds the non-cancelled order test for the rule's trigger test and returns if there is
        /// none. It then adds each test of the rule that the order lacks as a level-0 reflex child
        /// pointing at the rule and the trigger. Depth is one more than the trigger's, starting at
        /// 1, and the physician is the order's first physician, or null if it has none.
        /// </summary>
        private static void ApplyReflexiveRule(Order order, ReflexRule rule)
        {
            var test = order.NotCancelledTests().FirstOrDefault(t => t.TestId == rule.TestId);
            if (test == null)
            {
                return;
            }

            //Se consigue el reflex rule que dio origen al test
            var baseReflex = GetBaseReflexRule(order, test.Id);

            // Si el rule no es cascade, entonces no se pueden sacar más reflex tests desde el test actual.
            if (baseReflex != null)
            {
                if (!baseReflex.Cascade)
                {
                    return;
                }
                //Si el base reflex tiene EndAfter mayor que 0 y la profundidad actual del test es mayor o 
                // igual que el EndAfter de la reflex base, se para la recursion.
                if (baseReflex.EndAfter > 0 && test.ReflexDepth >= baseReflex.EndAfter)
                {
                    // Example: with EndAfter 2, a test at depth 1 still gets children at depth 2,
                    // but those children add nothing further. EndAfter 0 means no depth limit, and
                    // a null depth never stops the chain.
                    return;
                }
            }

            foreach (var tr in rule.Tests)
            {
                // The check runs over all order tests, cancelled ones included, so a test already
                // on the order is never added a second time.
                if (!order.Tests.Any(t => t.Test.Id == tr.Id))
                {
                    var new_test = new M2MOrderTest
                    {
                        Order = order,
                        Level = 0,
                        ReflexOwnerId = rule.Id,
                        ReflexParentId = test.Id,
                        ReflexDepth = test.ReflexDepth == null ? 1 : test.ReflexDepth+1,
                        Test = tr,
                        PhysicianId = !order.Physicians.Any() ? null : order.Physicians.First().Id
                    };

                    order.Tests.Add(new_test);
                }
            }
        }

        /// <summary>
        /// Walks up the ReflexParentId chain from the given test and returns the reflex rule of the
        /// topmost test that a reflex added, which is the rule that started the chain. Example: A
        /// is ordered, rule R1 adds B from A, and R2 adds C from B; starting at C returns R1. A
        /// test not added by a reflex gives null, and parent lookups search all tests, cancelled
        /// ones included.
        /// </summary>
        private static ReflexRule GetBaseReflexRule(Order order, int orderTestId)
        {
            var testCursor = order.
                NotCancelledTests().
                FirstOrDefault(m => m.Id == orderTestId);
            if (testCursor == null)
            {
                return null;
            }

            ReflexRule reflexRule = null;

            while (testCursor != null && testCursor.ReflexOwnerId != null && testCursor.ReflexParentId != null)
            {
                reflexRule = testCursor.ReflexOwner;
                testCursor = order.Tests.FirstOrDefault(m => m.Id == testCursor.ReflexParentId);
            }

            return reflexRule;
        }

        /// <summary>
        /// Determines whether the specified order id is manually created.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <param name="context">Data Base Context</param>
        /// <returns>
        ///   <c>true</c> if the specified order id is manually created; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsManuallyCreated(int orderId, IUnitOfWork context)
        {

            // Returns true only when the order exists and has a positive RelatedEntryId. An id of
            // zero or less, a missing order, or a null RelatedEntryId gives false.
            if (orderId <= 0)
            {
                return false;
            }


            var relatedOrderId = context.GetRepository<Order>().GetAll(false).Where(t => orderId == t.Id).
                Select(t => t.RelatedEntryId).FirstOrDefault();

            return relatedOrderId != null && relatedOrderId > 0;
        }

        public static void AddBilling(Order order, BillingInformation billing)
        {
            var billingOrder = new M2MOrderBilling();
            billingOrder.Billing = billing;
            billingOrder.Order = order;
            billingOrder.Position = billing.BillingOrder;
        }

        /// <summary>
        /// When per-order documents are enabled, adds one requisition document named after the
        /// order code plus ".pdf" and links it to the order, its client and its patient. An
        /// existing document with that name stops it, so repeated calls add at most one. A null
        /// order throws even when the feature is off.
        /// </summary>
        public static void CreateAutomaticallyDocuments(IUnitOfWork context, Order order, int userId, 
            bool automaticPerOrder, bool allowWebAccessAutomaticPerOrder, bool autoMarkAsExportableRule)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }
            if (!automaticPerOrder)
            {
                return;
            }
            var documentName = order.CodeValue + ".pdf";
            if (order.Documents != null && order.Documents.Any(d => d.Name == documentName))
            {
                return;
            }

            var newDoc = new Document
            {
                DocumentId = Guid.NewGuid(),
                Name = documentName,
                Description = "Automatically created by Order",
                WebAccess = allowWebAccessAutomaticPerOrder,
                AllowExportOnHl7Files = autoMarkAsExportableRule,
                CreatedById = userId,
                Orders = new[] { order },
                Tags = string.Join(";", new[] { "Automatically" }),
                Type = DocumentType.Requisition
            };

            // Client and patient are taken from the context's locally tracked entities when
            // present. Otherwise a stub holding only the id is attached, so the new document links
            // to the existing rows without loading them.
            var clientId = order.ClientId();
            var client = context.GetRepository<Client>().Local.FirstOrDefault(c => c.Id == clientId);
            if (client == null)
            {
                client = new Client { Id = order.ClientId() };
                context.Attach(client);
                   
            }
            newDoc.Clients = new[] { client };
            var patient = context.GetRepository<Patient>().Local.FirstOrDefault(c => c.Id == order.PatientId);
            if (patient == null)
            {
                patient = new Patient { Id = order.PatientId };
                context.Attach(patient);
            }
            newDoc.Patients = new[] { patient };
            context.Insert(newDoc);
        }

        /// <summary>
        /// Loads every open case flagged hold-result (or hold-billing when holdBilling is true)
        /// that has orders, together with their orders and tests. With no input ids, it returns all
        /// held order ids, and the out lists cover every held case. Otherwise it narrows the cases
        /// to those holding at least one input order, sets testInHold to all tests of those cases'
        /// orders, and returns only the input ids that are not held.
        /// </summary>
        public static IEnumerable<int> RemoveOrdersWithHoldResultOrHoldBilling(
            IEnumerable<int> orderIds, IUnitOfWork context, out IEnumerable<Case> casesWithHoldResultOrders,
            out IEnumerable<M2MOrderTest> testInHold, bool holdBilling = false)
        {
            const CaseStatus openCaseEnumValue = CaseStatus.Open;
            casesWithHoldResultOrders =
                context.GetRepository<Case>().GetAll(false).Include(c => c.Orders.Select(o => o.Tests.Select(m => m.Test)))
                    .Where(t => (holdBilling ? t.HoldBilling : t.HoldResult) && t.Status == openCaseEnumValue && t.Orders.Count > 0).ToList();

            testInHold =
                    casesWithHoldResultOrders.SelectMany(t => t.Orders)
                        .SelectMany(o => o.Tests).ToList();

            var holdResultOrderIds = casesWithHoldResultOrders.SelectMany(t => t.Orders).Select(o => o.Id).ToList();
            if (orderIds == null || !orderIds.Any())
            {
                return holdResultOrderIds;
            }
            
            // Example: inputs 1, 2 and 3, with case X holding orders 2 and 5 and case Y holding 7.
            // The cases become just X, testInHold covers the tests of orders 2 and 5, and 1 and 3
            // are returned.
            var filteredOrdersIds = orderIds.Where(x => holdResultOrderIds.Contains(x)).ToList();

            var filterdCases = new List<Case>();

            foreach (var casew in casesWithHoldResultOrders)
            {
                foreach (var filteredOrderId in filteredOrdersIds)
                {
                    if (casew.Orders.Select(o => o.Id).Contains(filteredOrderId) && !filterdCases.Contains(casew))
                    {
                        filterdCases.Add(casew);
                    }
                }
            }

            casesWithHoldResultOrders = filterdCases.ToList();

            testInHold =
                    casesWithHoldResultOrders.SelectMany(t => t.Orders)
                        .SelectMany(o => o.Tests).ToList();

            return orderIds.Where(x => !holdResultOrderIds.Contains(x)).ToList();
        }

        /// <summary>
        /// Hold-result variant of RemoveOrdersWithHoldResultOrHoldBilling.
        /// </summary>
        public static IEnumerable<int> RemoveOrdersWithHoldResult(IEnumerable<int> orderIds,
            IUnitOfWork context, out IEnumerable<Case> casesWithHoldResultOrders, out IEnumerable<M2MOrderTest> testInHold)
        {
            return RemoveOrdersWithHoldResultOrHoldBilling(orderIds, context, out casesWithHoldResultOrders,
                out testInHold, false);
        }

        /// <summary>
        /// Hold-billing variant; the out parameter keeps the hold-result name but receives the
        /// hold-billing cases.
        /// </summary>
        public static IEnumerable<int> RemoveOrdersWithHoldBilling(IEnumerable<int> orderIds,
            IUnitOfWork context, out IEnumerable<Case> casesWithHoldResultOrders, out IEnumerable<M2MOrderTest> testInHold)
        {
            return RemoveOrdersWithHoldResultOrHoldBilling(orderIds, context, out casesWithHoldResultOrders,
                out testInHold, true);
        }

        /// <summary>
        /// True when any open case of the order has hold billing set.
        /// </summary>
        public static bool IsHoldForBilling(Order order)
        {
            return order.Cases.Any(m => m.Status == CaseStatus.Open && m.HoldBilling);
        }

        /// <summary>
        /// True when any open case of the order has hold result set.
        /// </summary>
        public static bool IsHoldForResults(Order order)
        {
            return order.Cases.Any(m => m.Status == CaseStatus.Open && m.HoldResult);
        }

        /// <summary>
        /// Moves the level from 0 to 1 when the order has patient responsibility and leaves other
        /// levels as they are. Together with BillPatientResponsibility, which moves 1 to 2, these
        /// are the only places in this class that change the level.
        /// </summary>
        internal static void RefreshPatientResponsibilityLevel(Order self)
        {
            if (self.PatientResponsibilityBilledLevel == 0 && self.HasPatientResponsibility())
            {
                self.PatientResponsibilityBilledLevel = 1;
            }
        }

        /// <summary>
        /// Recomputes status, released date, the pending flag and the status of each additional
        /// copy. Any cancellation reason makes the order Cancelled, stamping CancelledDate with the
        /// current time if it was not cancelled yet, and stops there. Otherwise CancelledDate is
        /// cleared, and even an order marked Cancelled but with no reasons gets its status derived
        /// again from its tests.
        /// </summary>
        public static void UpdateStatus(Order self)
        {
            if (self.Status == OrderStatus.Cancelled)
            {
                //Cancelled
                if (self.CancellationReasons.Any())
                {
                    self.HasPendingResults = 0;  //Cancelled;
                    return;
                }
            }
            if (self.Status != OrderStatus.Cancelled)
            {
                //Cancelled
                if (self.CancellationReasons.Any())
                {
                    self.Status = OrderStatus.Cancelled;
                    self.CancelledDate = DateTime.Now;
                    self.HasPendingResults = 0;  //Cancelled;
                    return;
                }
            }
            self.CancelledDate = null;

            var singleTests = self.SingleLinks().ToArray();

            // Status precedence among single links: all Final gives Reported; no Final, Confirmed
            // or Corrected gives Pending, which also covers no links at all; Corrected without
            // Final or Confirmed gives Partially; no Corrected with either Confirmed, or Final
            // mixed with NoResults, gives FollowUp; anything else gives Final. Example: Final plus
            // Corrected gives Final.
            var hasNodeWithSatatusFinal = singleTests.Any(t => t.Status == TestStatus.Final);
            var hasNodeWithSatatusConfirmed = singleTests.Any(t => t.Status == TestStatus.Confirmed);
            var hasNodeWithSatatusCorrected = singleTests.Any(t => t.Status == TestStatus.Corrected);
            var hasNodeWithSatatusNoResult = singleTests.Any(t => t.Status == TestStatus.NoResults);

            var allFinal = hasNodeWithSatatusFinal && !hasNodeWithSatatusConfirmed && !hasNodeWithSatatusCorrected && !hasNodeWithSatatusNoResult;
            var allpendingResults = !hasNodeWithSatatusFinal && !hasNodeWithSatatusConfirmed && !hasNodeWithSatatusCorrected;
            var partiallyFinal = !hasNodeWithSatatusFinal && !hasNodeWithSatatusConfirmed && hasNodeWithSatatusCorrected;
            var hasFollowUp = !hasNodeWithSatatusCorrected &&
                              (hasNodeWithSatatusConfirmed || (hasNodeWithSatatusFinal && hasNodeWithSatatusNoResult));

            // Entering Partially from any other status clears the online acknowledgement user and
            // time.
            if (self.Status != OrderStatus.Partially && partiallyFinal)
            {
                self.OnlineAckUser = null;
                self.OnlineAckDateTime = null;
            }

            if (allFinal)
            {
                self.Status = OrderStatus.Reported;
                // The released date is the latest of each test's released and preliminary released
                // dates; Max over nullable dates ignores nulls.
                self.ReleasedDate = singleTests.Max(
                    t => Enumerable.Max(new[] { t.ReleasedDate, t.PreliminaryReleasedDate }));
            }
            else if (allpendingResults)
            {
                self.Status = OrderStatus.Pending;
                self.ReleasedDate = null;
            }
            else if (partiallyFinal)
            {
                self.Status = OrderStatus.Partially;
                self.ReleasedDate = null;
            }
            else if (hasFollowUp)
            {
                self.Status = OrderStatus.FollowUp;
                self.ReleasedDate = singleTests.Max(t => Enumerable.Max(new[] { t.ReleasedDate, t.PreliminaryReleasedDate }));
            }
            else
            {
                self.Status = OrderStatus.Final;
                self.ReleasedDate = singleTests.Max(t => Enumerable.Max(new[] { t.ReleasedDate, t.PreliminaryReleasedDate }));
            }

            // Set from NoResults on any single link, without the cancelled and ProfileTestParent
            // filters that UpdateHasPendingResults applies.
            self.HasPendingResults = hasNodeWithSatatusNoResult ? 1 : 0;

            if (self.AdditionalCopies != null)
            {
                foreach (var additionalCopy in self.AdditionalCopies)
                {
                    AdditionalCopyHelper.UpdateStatusFromOrder(additionalCopy);
                }
            }

            // As a final override, an order whose non-cancelled tests are all ProfileTestParent or
            // Final becomes Reported, whatever was chosen above; ReleasedDate is not touched here.
            var summarry = self.NotCancelledTests();
            if (summarry.Any())
            {
                if (summarry.All(t => t.Test.Type == TestType.ProfileTestParent || t.Status == TestStatus.Final))
                {
                    self.Status = OrderStatus.Reported;
                }
            }
        }

        /// <summary>
        /// Tells whether the order item behind a billable entity is already Billed. Tests are
        /// matched by root test id, procedures by procedure id and organisms by organism id;
        /// sensitivities check the organism's SensitivityBillingLevel, and the travel fee checks
        /// the order's own level. A wrong entity subtype, a missing item or any other billable type
        /// gives false.
        /// </summary>
        public static bool CheckIncludedInInvoiceOrder(this Order order, BillableEntity billableEntity)
        {
            switch (billableEntity.BillableType)
            {
                case BillableType.IndividualTest:
                    var billableTest = billableEntity as BillableM2MOrderTest;
                    if (billableTest == null)
                        return false;
                    var m2Mtest = order.RootTests().FirstOrDefault(t => t.TestId == billableTest.TestId);
                    return m2Mtest != null && m2Mtest.BillingLevel == BillChargeStatus.Billed;
                case BillableType.Procedures:
                    var billableProcedure = billableEntity as BillableM2MOrderProcedure;
                    if (billableProcedure == null)
                        return false;
                        
                    var m2MProcedure = order.Procedures().FirstOrDefault(
                        t => t.ProcedureId == billableProcedure.ProcedureId);
                    return m2MProcedure != null && m2MProcedure.BillingLevel == BillChargeStatus.Billed;
                case BillableType.TravelFee:
                    return order.TravelFeeBillingLevel == BillChargeStatus.Billed;
                case BillableType.Organisms:
                    var billableOrganism = billableEntity as BillableM2MOrderOrganism;
                    if (billableOrganism == null)
                        return false;

                    var m2MOrganism = order.Organisms().FirstOrDefault(
                        t => t.OrganismId == billableOrganism.OrganismId);

                    return m2MOrganism != null && m2MOrganism.BillingLevel == BillChargeStatus.Billed;
                case BillableType.Sensitivity:
                    var billableSensitivity = billableEntity as BillableM2MOrderSensitivity;
                    if (billableSensitivity == null)
                        return false;
                    var m2MOrganism2 = order.Organisms().FirstOrDefault(
                        t => t.OrganismId == billableSensitivity.SensitivityOrganismId);

                    if (m2MOrganism2 != null)
                    {
                        return m2MOrganism2.SensitivityBillingLevel != null &&
                         m2MOrganism2.SensitivityBillingLevel == BillChargeStatus.Billed;
                    }
                    return false;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Adds only cases the order does not already have. Except also drops duplicates within the
        /// given list, and nothing is removed.
        /// </summary>
        public static void SetOrderCases(Order self, IList<Case> cases)
        {
            foreach (var itemtoAdd in cases.Except(self.Cases))
            {
                self.Cases.Add(itemtoAdd);
            }
        }

        /// <summary>
        /// Same rule as SetOrderCases, applied to documents.
        /// </summary>
        public static void SetOrderDocuments(Order self, IList<Document> documents)
        {
            foreach (var itemtoAdd in documents.Except(self.Documents))
            {
                self.Documents.Add(itemtoAdd);
            }
        }

        /// <summary>
        /// Flattens the orders' tests and keeps the non-cancelled ones as a query that is still
        /// composed on the IQueryable, so the caller can keep adding to it.
        /// </summary>
        public static IQueryable<M2MOrderTest> GetNotCancelledTests(this IQueryable<Order> order)
        {
            return order.SelectMany(t => t.Tests).Where(b => b.Cancelled == false);
        }

        /// <summary>
        /// In-memory version for lists; the IEnumerable overload below does the same for any
        /// sequence.
        /// </summary>
        public static IEnumerable<M2MOrderTest> GetNotCancelledTests(this IList<Order> order)
        {
            return order.SelectMany(t => t.Tests).Where(t => !t.Cancelled);
        }

        public static IEnumerable<M2MOrderTest> GetNotCancelledTests(this IEnumerable<Order> order)
        {
            return order.SelectMany(t => t.Tests).Where(t => !t.Cancelled);
        }

        /// <summary>
        /// Marks patient responsibility as billed by moving level 1 to 2. Level 0 stays 0, so
        /// RefreshPatientResponsibilityLevel must have raised it first for this to have any effect.
        /// </summary>
        public static void BillPatientResponsibility(Order order)
        {
            if (order.PatientResponsibilityBilledLevel == 1)
            {
                order.PatientResponsibilityBilledLevel = 2;
            }
        }
        /// <summary>
        /// Get the real payment for an order
        /// <returns>A decimal</returns>
        /// </summary>
        public static decimal GetRealPaid(this Order self)
        {
            // Orders with any per-diem invoice are paid from per-diem invoices alone, each split
            // evenly among its orders. Otherwise the order invoices are used, each weighted by
            // this order's billed share. Voided invoices add nothing, but the count check includes
            // them, so an order whose only per-diem invoices are voided totals 0 rather than
            // falling back.
            var invoicePerDiemAssociated = self.InvoicePerDiems;

            var totalRealPaid = 0m;
            if (invoicePerDiemAssociated.Count > 0)
            {
                totalRealPaid +=
                    invoicePerDiemAssociated
                        .Where(t => t.Status != InvoiceBillingStatus.Voided)
                        .Sum(invoicePerDiem => GetPaidFromInvoicePerDiem(invoicePerDiem));
            }
            else
            {
                var invoicesOrders = self.GetInvoiceOrders();
                totalRealPaid +=
                    invoicesOrders
                        .Where(t => t.Status != InvoiceBillingStatus.Voided)
                        .Sum(
                            invoiceOrder => GetPaidFromInvoiceOrder(self, invoiceOrder));
            }
            
            return totalRealPaid;
        }

        /// <summary>
        /// Splits the per-diem payment evenly. Example: 90 paid on a per-diem invoice covering 3
        /// orders gives 30 to each.
        /// </summary>
        public static decimal GetPaidFromInvoicePerDiem(InvoicePerDiem invoicePerDiem)
        {
            var totalRealPaidPerdiem = InvoiceManager.GetRealPaid(invoicePerDiem);
            var perdiemCounter = invoicePerDiem.Orders.Count();
            return totalRealPaidPerdiem / perdiemCounter;
        }

        /// <summary>
        /// Scales the invoice payment by this order's share of the invoice price. Example: an
        /// invoice priced 200 with 100 paid, where this order's billed entities on it total 50,
        /// gives 100 / 200 * 50 = 25.
        /// </summary>
        public static decimal GetPaidFromInvoiceOrder(Order self, InvoiceOrder invoiceOrder)
        {
            var realPaid = InvoiceManager.GetRealPaid(invoiceOrder);
            var totalInvoice = InvoiceManager.Price(invoiceOrder);
            var totalInvoiceOrder =
                self.BilledEntities.Where(t => t.InvoiceId == invoiceOrder.Id)
                    .Sum(t => t.Price);
            var newPaid = realPaid / totalInvoice;
            return newPaid * totalInvoiceOrder;
        }
    }
}
