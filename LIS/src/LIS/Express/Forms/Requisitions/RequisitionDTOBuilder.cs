/*
 * Gathers the state of a requisition form's tabs, which callers place in the public properties
 * along with one "inited" flag per optional tab, and turns it into one
 * RequisitionCreationParameter handed to HangfireBackgroundService.EnqueueRequisitionJob.
 * TryBuildDtoAndJob is the entry point. BuildDtoAndJob copies the main tab and two connection
 * strings. Then, for each tab whose flag is set, it turns on the matching Use switch and fills
 * that section, mostly through a private Get mapper that reads only that tab's property. Child
 * DTOs are stamped with _Id as their RequisitionId. Any exception while building or enqueueing is
 * logged and reported as false.
 */
using LIS.Express.Controls.ExpressAdditionalCopies.ViewModels;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using LIS.Forms.LorreDorIntegr.ViewModel;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions;
using MIVITIX.LIS.System.Server.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using LIS.Services.Hangfires;

namespace LIS.Express.Forms.Requisitions
{
    /// <summary>
    /// Holds no logic of its own beyond mapping. Callers set the properties first and then call
    /// TryBuildDtoAndJob, and the same instance can be built again after the tabs change.
    /// </summary>
    public class RequisitionDTOBuilder
    {
        #region Properties

        /// <summary>
        /// Copied into the parameter's Id and into RequisitionId on every child DTO built below, so
        /// it must be set before building.
        /// </summary>
        public int _Id { get; set; }

        /// <summary>
        /// Each flag decides whether its tab's section and Use switch go into the parameter. When a
        /// flag is true, the matching info property is dereferenced, mostly without null checks, so
        /// a null there throws and TryBuildDtoAndJob returns false.
        /// </summary>
        public bool _tabCommentsInited { get; set; } = false;
        public bool _tabBillingInited { get; set; } = false;
        public bool _tabBillingFeesInited { get; set; } = false;
        public bool _tabMedicalNecessityInited { get; set; } = false;
        public bool _tabAOInited { get; set; } = false;
        public bool _tabACInited { get; set; } = false;
        public bool _tabDocumentsInited { get; set; } = false;
        public bool _tabCasesInited { get; set; } = false;
        /// <summary>
        /// Passed through unchanged as RequisitionMainTab, with no flag guarding it.
        /// </summary>
        public RequisitionMainTabDTO _tabMainInfo { get; set; } = null;
        public TabCommentsInfo _tabCommentsInfo { get; set; } = null;
        public TabBillingInfo _tabBillingInfo { get; set; } = null;
        public TabBillingFeesInfo _tabBillingFeesInfo { get; set; } = null;
        public TabMedicalNecessityInfo _tabMedicalNecessityInfo { get; set; } = null;
        
        public TabAdditionalOptionsVM _tabAdditionalOptionsInfo { get; set; } = null;
        public List<AdditionalCopyVM> _tabAdditionalCopiesInfo { get; set; } = null;
        public IEnumerable<DocumentOrderRequisitionDTO> _tabDocumentsInfo { get; set; } = null;
        public List<CaseOrderRequisitionDTO> _tabCasesInfo { get; set; } = null;

        #endregion

        #region Methods

        #region Private methods

        /// <summary>
        /// Called only when _tabBillingInited is true, and reads _tabBillingInfo without a null
        /// check.
        /// </summary>
        private RequisitionBillingDTO GetBillingInfoTab()
        {
            RequisitionBillingDTO billingInfo = new RequisitionBillingDTO()
            {
                BillingType = _tabBillingInfo.BillingType,
                BillingPriorAuthorization = _tabBillingInfo.PriorAuthorization
            };

            return billingInfo;
        }

        /* --> Billing Information => BillingInformation child of Billing Tab */

        private List<M2MBillingInformationRequisitionDTO> GetBillingInformationsTab()
        {
            var billingInfos = new List<M2MBillingInformationRequisitionDTO>();

            // A null Billings collection yields an empty list rather than null.
            if (_tabBillingInfo.Billings != null)
            {
                foreach (var billingInfo in _tabBillingInfo.Billings)
                {
                    // Active is taken from each billing entry, unlike the fee, medication and copy
                    // mappers, which always set Active to true.
                    var dto = new M2MBillingInformationRequisitionDTO()
                    {
                        RequisitionId = this._Id,
                        BillingInformationId = billingInfo.Id,
                        Active = billingInfo.Active
                    };

                    billingInfos.Add(dto);
                }
            }

            return billingInfos;
        }

        /* --> ADDITIONAL FEES */

        private List<M2MBillingAdditionalFeeRequisitionDTO> GetAdditionalFeesInfoTab()
        {
            var additionalFees = new List<M2MBillingAdditionalFeeRequisitionDTO>();

            // Both levels are null-checked here, but GetTravelFeesInfoTab is called right after it
            // at the same step and dereferences _tabBillingFeesInfo directly. A true
            // _tabBillingFeesInited with null info therefore still throws.
            if (_tabBillingFeesInfo != null)
            {
                if (_tabBillingFeesInfo.AdditionalFees != null)
                {
                    foreach (var additionalFee in _tabBillingFeesInfo.AdditionalFees)
                    {
                        // Id and AdditionalFeeId both receive the fee's Id.
                        var dto = new M2MBillingAdditionalFeeRequisitionDTO()
                        {
                            Id = additionalFee.Id,
                            AdditionalFeeId = additionalFee.Id,
                            RequisitionId = this._Id,
                            Active = true
                        };

                        additionalFees.Add(dto);
                    }
                }
            }

            return additionalFees;
        }

        /* --> TRAVEL FEES */

        private List<M2MBillingTravelFeeRequisitionDTO> GetTravelFeesInfoTab()
        {
            var travelFees = new List<M2MBillingTravelFeeRequisitionDTO>();

            if (_tabBillingFeesInfo.TravelFees != null)
            {
                foreach (var travelFee in _tabBillingFeesInfo.TravelFees)
                {
                    // Unlike additional fees, Id is the row's own Id and TravelFeeId is a separate
                    // field. BillingUnits is carried over per row.
                    var dto = new M2MBillingTravelFeeRequisitionDTO()
                    {
                        Id = travelFee.Id,
                        TravelFeeId = travelFee.TravelFeeId,
                        RequisitionId = this._Id,
                        BillingUnits = travelFee.BillingUnits,
                        Active = true
                    };

                    travelFees.Add(dto);
                }
            }

            return travelFees;
        }
        
        /* --> COMMENTS */

        private RequisitionCommentsDTO GetCommentsInfoTab()
        {

            // The alert, report, requisition and reference lab comments pass through as is.
            // Internal comments are copied field by field into new DTOs whose RequisitionId is
            // replaced by _Id, and Select throws if RequisitionInternalComments is null.
            RequisitionCommentsDTO commentsInfo = new RequisitionCommentsDTO()
            {
                AlertComments = _tabCommentsInfo.AlertComments,
                ReportComments = _tabCommentsInfo.ReportComments,
                RequisitionComments = _tabCommentsInfo.RequisitionComments,
                RequisitionInternalComments = _tabCommentsInfo.RequisitionInternalComments.Select(x => 
                    new RequisitionInternalCommentDTO
                    {
                        Active = x.Active,
                        Date = x.Date,
                        CreatedDate = x.CreatedDate,
                        EmployeeId = x.EmployeeId,
                        Id = x.Id,
                        LastModifiedDate = x.LastModifiedDate,
                        Origin = x.Origin,
                        OtherUser = x.OtherUser,
                        RequisitionId = this._Id,
                        RowVersion = x.RowVersion,
                        Text = x.Text
                }).ToList(),
                RefLabRequisitionComments = _tabCommentsInfo.RefLabRequisitionComments
            };

            return commentsInfo;
        }

        /* --> ADDITIONAL OPTIONS TAB INFO (SubTabAdditionalOptions of additional options tab) */

        private RequisitionAdditionalOptionsTabDTO GetAdditionalOptionsTabInfo()
        {
            // Starts from a fresh DTO and copies the scalar fields from SubTabAdditionalOptions,
            // which must not be null.
            RequisitionAdditionalOptionsTabDTO additionalOptionsTabInfo = new RequisitionAdditionalOptionsTabDTO();

            var itemTab = _tabAdditionalOptionsInfo.SubTabAdditionalOptions;

            additionalOptionsTabInfo.AllMedicationsTestsChecked = _tabAdditionalOptionsInfo.SubTabAdditionalOptions.AllMedicationsTestsChecked;
            // The null-conditional keeps a null LifeStages as null instead of an empty list.
            additionalOptionsTabInfo.LifeStages = itemTab.LifeStages?.ToList();
            additionalOptionsTabInfo.EmployerId = itemTab.EmployerId;
            additionalOptionsTabInfo.AttorneyId = itemTab.AttorneyId;
            additionalOptionsTabInfo.RequisitionTypeId = itemTab.RequisitionTypeId;
            additionalOptionsTabInfo.RelatedEmployment = itemTab.RelatedEmployment;
            additionalOptionsTabInfo.RelatedAuto = itemTab.RelatedAuto;
            additionalOptionsTabInfo.AccidentDate = itemTab.AccidentDate;
            additionalOptionsTabInfo.AccidentStateId = itemTab.AccidentStateId;
            additionalOptionsTabInfo.NonLabEmployeeName = itemTab.NonLabEmployeeName;
            additionalOptionsTabInfo.EmployeeId = itemTab.EmployeeId;

            // Guarantees a list to add to, whether or not the DTO's constructor creates one.
            if (additionalOptionsTabInfo.Medications == null)
            {
                additionalOptionsTabInfo.Medications = new List<RequisitionMedicationDTO>();
            }

            // itemTab.Medications must not be null. Each medication's Id becomes MedicationId, and
            // Confirm is kept. For example, two medications give two DTOs, both with RequisitionId
            // set to _Id.
            foreach (SubTabAdditionalOptionsMedicationVM medication in itemTab.Medications)
            {
                var dto = new RequisitionMedicationDTO()
                {
                    Active = true,
                    Confirm = medication.Confirm,
                    MedicationId = medication.Id,
                    RequisitionId = this._Id
                };

                additionalOptionsTabInfo.Medications.Add(dto);
            }

            return additionalOptionsTabInfo;
        }

        /* --> MEDICAL NECESSITY INFO IS A VARIABLE (_tabMedicalNecessityInfo.MedicalNecessityNotes) */

        #endregion

        #region Public methods
        public bool TryBuildDtoAndJob(bool isUpdate)
        {
            // Converts any failure in building or enqueueing into a logged error and a false
            // result, so callers only check the bool.
            try
            {
                return BuildDtoAndJob(isUpdate);
            }
            catch (Exception e)
            {
                LISLogger.WriteErrorLog(e);

                return false;
            }
        }
        private bool BuildDtoAndJob(bool isUpdate)
        {
            // The connection strings are looked up by the profile names "LIS.Core.Domain.Data" and
            // "Hangfire" each time this runs. An exception from either lookup is caught by
            // TryBuildDtoAndJob.
            RequisitionCreationParameter creationDto = new RequisitionCreationParameter()
            {
                Id = this._Id,
                LISConnectionString = ProfileService.Instance.GetSqlConnection("LIS.Core.Domain.Data").ConnectionString,
                HangfireConnectionString = ProfileService.Instance.GetSqlConnection("Hangfire").ConnectionString,
                RequisitionMainTab = _tabMainInfo,
                IsUpdate = isUpdate
            };
            if (_tabCommentsInited)
            {
                creationDto.UseComments = true;
                creationDto.CommentsInfoTab = GetCommentsInfoTab();
            }

            if (_tabBillingInited)
            {
                creationDto.UseBilling = true;
                creationDto.BillingInfoTab = GetBillingInfoTab();
                // Diagnoses is copied into a list and must not be null. BillingInformations comes
                // from the same tab through GetBillingInformationsTab.
                creationDto.Diagnosis = _tabBillingInfo.Diagnoses.ToList();
                creationDto.BillingInformations = GetBillingInformationsTab();

                // When OrderRequisitionTestInfo is null, RequisitionTestBillingInfo is left
                // unassigned and keeps whatever default the parameter gives it.
                if (_tabBillingInfo.OrderRequisitionTestInfo != null)
                {
                    // Each test line becomes one DTO whose Payer is mapped to PayerId.
                    creationDto.RequisitionTestBillingInfo = _tabBillingInfo.OrderRequisitionTestInfo
                    .Select(
                        x => new RequisitionTestBillingInfoDTO
                        {
                            RequisitionId = this._Id,
                            PayerId = x.Payer,
                            TestId = x.TestId
                        }).ToList();
                }

            }

            if (_tabMedicalNecessityInited)
            {
                creationDto.UseMedicalNecessity = true;
                // The notes are a plain value on the tab, with no mapper needed.
                creationDto.MedicalNotes = _tabMedicalNecessityInfo.MedicalNecessityNotes;
            }

            if (_tabBillingFeesInited)
            {
                creationDto.UseBillingFees = true;
                creationDto.AdditionalFees = GetAdditionalFeesInfoTab();
                // Travel fees are built from the same _tabBillingFeesInfo as additional fees, so
                // both lists always reflect one fees tab state.
                creationDto.TravelFees = GetTravelFeesInfoTab();
            }

            if (_tabAOInited)
            {
                creationDto.UseAdditionalOptions = true;
                creationDto.AdditionalOptionsInfoTab = GetAdditionalOptionsTabInfo();
            }

            if (_tabACInited)
            {
                creationDto.UseAdditionalCopies = true;
                creationDto.AdditionalCopiesInfoTab = GetAdditionalCopiesTabInfo();
            }

            if (_tabDocumentsInited)
            {
                creationDto.UseDocuments = true;
                // Documents are sent only as their Ids. Throws if _tabDocumentsInfo is null while
                // the flag is set.
                creationDto.DocumentsInfoTab = _tabDocumentsInfo.Select(d => d.Id).ToList();
            }

            if (_tabCasesInited)
            {
                creationDto.UseCases = true;
                // Cases are likewise reduced to their Ids.
                creationDto.CasesInfo = _tabCasesInfo.Select(c => c.Id).ToList();
            }

            // The bool returned by the enqueue call becomes the result of TryBuildDtoAndJob when
            // nothing throws.
            return HangfireBackgroundService.EnqueueRequisitionJob(creationDto);
        }

        /// <summary>
        /// Called only when _tabACInited is true. _tabAdditionalCopiesInfo must not be null, and an
        /// empty list yields an empty result.
        /// </summary>
        private IList<RequisitionAdditionalCopyDTO> GetAdditionalCopiesTabInfo()
        {
            var additionalCopyInfo = new List<RequisitionAdditionalCopyDTO>();

            foreach (var item in _tabAdditionalCopiesInfo)
            {
                // The view model's Comments is mapped to Body, and each copy is marked Active.
                var dto = new RequisitionAdditionalCopyDTO
                {
                    Id = item.Id,
                    Active = true,
                    Attention = item.Attention,
                    Body = item.Comments,
                    SelectAutomaticallyAllTests = item.SelectAutomaticallyAllTests,
                    Status = item.Status,
                    RequisitionId = this._Id,
                    DestinationId = item.DestinationId
                };

                // When SelectedTests is null, Tests stays unset instead of becoming an empty list.
                // Both Id and TestId take the tree node's Id, and every entry is marked selected
                // and active.
                if (item.SelectedTests != null)
                {
                    dto.Tests = new List<TestSelectedDTO>();
                    foreach (var treeTestInfo in item.SelectedTests)
                    {
                        dto.Tests.Add(new TestSelectedDTO()
                        {
                            Id = treeTestInfo.Id,
                            Active = true,
                            IsSelected = true,
                            Level = treeTestInfo.Level,
                            TestId = treeTestInfo.Id
                        });
                    }
                }

                // EmailFax is one field routed by DestinationType. Email fills Email, Fax fills
                // Fax, and any other type leaves both unset.
                switch (item.DestinationType)
                {
                    case DestinationType.Email:
                        dto.Email = item.EmailFax;
                        break;
                    case DestinationType.Fax:
                        dto.Fax = item.EmailFax;
                        break;
                }

                additionalCopyInfo.Add(dto);
            }

            return additionalCopyInfo;
        }

        #endregion
        #endregion
    }
}
