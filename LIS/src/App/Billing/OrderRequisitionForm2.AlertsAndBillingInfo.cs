/*
 * Supplies helpers that the requisition form uses to fill its tabs: a physician-to-DTO query
 * projection, a filter over the order model's tests, alert display through the header, and
 * builders for the fees and medical necessity tab data. The two builders read the form's shared
 * requisitionId, orderId and isDirty fields and pick their source the same way. A saved
 * requisition wins, a dirty order with an id comes next, and otherwise empty defaults are
 * returned. Each builder gets its services fresh from the global provider on every call.
 */
using DevExpress.XtraLayout;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// ExpressOrderRequisition 
    /// </summary>
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        #region Private methods

        /// <summary>
        /// Projects the physicians to physician DTOs.
        /// </summary>
        /// <param name="physicianServices">The physicians query.</param>
        internal static IQueryable<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> SelectPhysicianDtos(IQueryable<Physician> physicianServices)
        {
            // Because the source is an IQueryable, the projection stays part of the query and
            // nothing runs until the caller enumerates it, so only these six fields are requested
            // from the provider.
            return physicianServices.Select(itemFedtch => new MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO
            {
                Id = itemFedtch.Id,
                NPI = itemFedtch.NPI,
                Code = itemFedtch.Code,
                LastName = itemFedtch.LastName,
                FirstName = itemFedtch.FirstName,
                Active = itemFedtch.Active
            });
        }

        /// <summary>
        /// Filters the tests tree.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        private IEnumerable<TreeTestInfo> FilterTreeTests(TreeTestInfo node)
        {
            // A new finder per call holds the parent node, so the predicate below is bound to this
            // node only.
            var finder = new ChildTestFinder();
            finder.parentTest = node;
            // Every test returned by the order model is checked against the finder's predicate,
            // and the result is lazy, so it reflects the model's tests at the moment it is
            // enumerated.
            return orderModel.GetTests().Where(finder.IsActiveChildOf);
        }

        /// <summary>
        /// Shows the alerts.
        /// </summary>
        private void ShowAlerts()
        {
            // Alert display is handled entirely by the requisition header control.
            requisitionHeader.ShowAllAlerts();
        }

        /// <summary>
        /// Gets the fees information.
        /// </summary>
        /// <returns></returns>
        private TabBillingFeesInfo CreateBillingFeesInfo()
        {
            var info = new TabBillingFeesInfo();
            // Both fee services are created before the branch, even when the final branch ignores
            // them and returns empty sequences.
            var aditionalFeeRepository = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<AditionalFeeService>();
            var travelFeeRepository = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<TravelFeeService>();



            // The requisition takes precedence over the order. For example, requisitionId 5 with
            // orderId 7 loads requisition 5's fees whatever isDirty is. With requisitionId null,
            // orderId 7 and isDirty false, the final branch returns empty lists.
            if (requisitionId != null)
            {
                // Id and AdditionalFeeId both receive the same source id. The Select is deferred,
                // so this mapping runs each time the tab enumerates the sequence.
                info.AdditionalFees = aditionalFeeRepository.GetByRequisition(requisitionId.Value).Select(aditionalFee => new AdditionalFeeVM
                {
                    Id = aditionalFee.AdditionalFeeId,
                    AdditionalFeeId = aditionalFee.AdditionalFeeId,
                    Code = aditionalFee.Code,
                    Name = aditionalFee.Name,
                    Active = aditionalFee.Active
                });

                // Convert.ToInt32 narrows TravelFeeId to the view model's int, and it throws if
                // the value cannot fit in an int.
                info.TravelFees = travelFeeRepository.GetRequisitionTravelFeeByRequisitionId(requisitionId.Value).Select(travelFee => new LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels.TravelFeeVM
                {
                    Id = Convert.ToInt32(travelFee.TravelFeeId),
                    TravelFeeId = Convert.ToInt32(travelFee.TravelFeeId),
                    Code = travelFee.Code,
                    Name = travelFee.Name,
                    Active = travelFee.Active
                });
            }
            else if (isDirty && orderId != null)
            {
                // Same mapping as the requisition branch, but the fees are read through the order
                // id instead.
                info.AdditionalFees = aditionalFeeRepository.GetByOrder(orderId.Value).Select(aditionalFee => new AdditionalFeeVM
                {
                    Id = aditionalFee.AdditionalFeeId,
                    AdditionalFeeId = aditionalFee.AdditionalFeeId,
                    Code = aditionalFee.Code,
                    Name = aditionalFee.Name,
                    Active = aditionalFee.Active
                });

                // Uses the order-level travel fee lookup. Its mapping is identical to the
                // requisition branch, including the int conversion.
                info.TravelFees = travelFeeRepository.GetOrderTravelFeeByOrderId(orderId.Value).Select(travelFee => new LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels.TravelFeeVM
                {
                    Id = Convert.ToInt32(travelFee.TravelFeeId),
                    TravelFeeId = Convert.ToInt32(travelFee.TravelFeeId),
                    Code = travelFee.Code,
                    Name = travelFee.Name,
                    Active = travelFee.Active
                });
            }
            else
            {
                // Empty sequences rather than null let the fees tab enumerate the result without a
                // null check.
                info.AdditionalFees = Enumerable.Empty<AdditionalFeeVM>();
                info.TravelFees = Enumerable.Empty<LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels.TravelFeeVM>();
            }
            return info;
        }

        /// <summary>
        /// Builds the tab medical necessity vm.
        /// </summary>
        /// <returns></returns>
        private TabMedicalNecessityInfo CreateMedicalNecessityInfo()
        {
            // Notes come from the requisition whenever requisitionId is set, even if isDirty is
            // false. Without a requisition, order notes are read only when isDirty is set and
            // orderId is present.
            if ((isDirty && orderId != null) || requisitionId != null)
            {
                // Inside the outer condition, a set requisitionId again takes priority over the
                // order.
                if (requisitionId != null)
                {
                    // The using block disposes the service as soon as the notes are read,
                    // including on the early return inside it.
                    using (RequisitionServices _requisitionServices = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RequisitionServices>())
                    {
                        // The nullable id is known to hold a value here, so the conversion yields
                        // that id.
                        var notes = _requisitionServices.GetRequisitionMedicalNotes(Convert.ToInt32(requisitionId));
                        return new TabMedicalNecessityInfo()
                        {
                            MedicalNecessityNotes = notes
                        } ;
                    }                   
                }
                else
                {
                    using (var orderServices = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderServices>())
                    {
                        // orderId.Value is safe because this branch is reached only when
                        // requisitionId is null, which means the isDirty && orderId != null part
                        // of the outer test held.
                        var notes = orderServices.GetOrderMedicalNotes(orderId.Value);
                        return new TabMedicalNecessityInfo()
                        {
                            MedicalNecessityNotes = notes
                        } ;
                    }
                }
            }
            else
            {
                // The fallback sets the notes to an empty string instead of leaving them null.
                var info = new TabMedicalNecessityInfo();
                info.MedicalNecessityNotes = string.Empty;
                return info;
            }
        }

        #endregion
    }
}
