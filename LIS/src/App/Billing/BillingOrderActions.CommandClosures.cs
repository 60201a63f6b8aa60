using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        /// <summary>
        /// The patients to block and the comment typed for them; BlockPatients stamps the comment
        /// with the current time and the signed-in user, as the other billing screens do.
        /// </summary>
        private sealed class BlockPatientsClosure
        {
            public List<int> PatientIds;
            public string commentText;
            public PatientService patientService;

            internal void BlockPatients()
            {
                patientService.BlockPatients(PatientIds, new PatientInternalCommentDTO
                {
                    Origin = LocationType.Billing,
                    Date = DateTime.Now,
                    EmployeeId = UserAuthenticator.CurrentUserId,
                    Text = commentText
                });
            }
        }

        /// <summary>
        /// The orders whose tags are edited: the picker preselects the tags of the first order,
        /// and UpdateTags gives every order the tags picked.
        /// </summary>
        private sealed class OrderBatchState
        {
            public List<int> OrderIds;
            public OrderService orderService;
            public IRelationEngine tagHolder;

            internal IList<int> GetTags()
            {
                return orderService.GetTags(OrderIds.First()).ToList();
            }

            internal void UpdateTags()
            {
                orderService.UpdateTags(OrderIds, tagHolder.GetAll().Select(tag => tag.Id).ToList());
            }
        }

        /// <summary>
        /// The orders whose primary physician is updated.
        /// </summary>
        private sealed class OrderContext
        {
            public List<int> OrderIds;
            public OrderService orderService;

            internal void UpdatePrimaryPhysician()
            {
                orderService.UpdatePrimaryPhysicianToOrder(OrderIds);
            }
        }

        /// <summary>
        /// The orders whose export is cancelled in one service call.
        /// </summary>
        private sealed class BillingOrderSaveData
        {
            public List<int> OrderIds;
            public BillingOrderService billingOrderService;

            internal void CancelExported()
            {
                billingOrderService.CancelExportedOrders(OrderIds);
            }
        }
    }
}
