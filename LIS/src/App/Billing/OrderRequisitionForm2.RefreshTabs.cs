/*
 * Refreshes the form's tabs: documents, comments, cases, additional options and additional copies.
 * Each method creates its tab's control through TabPanelFactory on first use and stores it in a
 * field. Later calls reuse that control and skip reloading once the control reports it is loaded,
 * initialized or refreshed. Data is fetched only when a requisition exists or isDirty is set. All
 * methods share tabControl, patientId, requisitionId, orderId and isDirty.
 */
using LIS.Express.Controls.ExpressAdditionalCopies;
using LIS.Express.Controls.ExpressAdditionalCopies.ViewModels;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionDocuments;
using LIS.Express.Controls.ExpressOrderRequisitionDocuments.Enums;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace App.Billing
{
	internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
	{
		public async Task RefreshDocumentInfoAsync()
		{
			if (documentsControl == null)
			{
				documentsControl = TabPanelFactory.AddRequisitionDocumentsTab(tabControl, imagesTabPage, documentsControl);
				documentsControl.SetControlMode(ControlMode.ORDER);
			}
			// Ids are pushed on every call, before the early return, so an already-initialized
			// control still receives the current patient, requisition and order.
			documentsControl.SetPatientId(patientId);
			if (requisitionId.HasValue)
			{
				documentsControl.SetRequisitionId(requisitionId.Value);
			}
			if (orderId.HasValue)
			{
				documentsControl.SetOrderId(orderId.Value);
			}
			if (documentsControl.IsInit())
			{
				return;
			}
			// With no requisition and a clean form there is nothing to fetch, so the control is
			// initialized without SetInfo.
			if (requisitionId.HasValue || isDirty)
			{
				ExpressOrderRequisitionDocuments documents = documentsControl;
				List<DocumentOrderRequisitionDTO> result = await LoadRequisitionDocumentsAsync();
				documents.SetInfo(result);
			}
			await documentsControl.Initialize();
		}

		public async Task RefreshCommentsGrid()
		{
			if (caseRequisitionLoader == null)
			{
				caseRequisitionLoader = TabPanelFactory.AddFullTabPanel(tabControl, commentsTabPage, caseRequisitionLoader);
			}
			// MarkRefreshed at the end of the chain below makes later calls return here without
			// reloading comments.
			if (caseRequisitionLoader.IsRefreshed())
			{
				return;
			}
			caseRequisitionLoader.LoadOrderCommentsFiltered(isDirty);
			TabCommentsInfo result = await LoadCommentsTabAsync();
			// A missing order id is passed as 0.
			caseRequisitionLoader.LoadOrderComments(orderId ?? 0, result).MarkRefreshed();
		}

		public async Task RefreshCaseInfoAsync()
		{
			if (barcodeReader == null)
			{
				barcodeReader = TabPanelFactory.AddFullTabViewer(tabControl, caseTabPage, barcodeReader);
			}
			// When HasChanges is true the method returns before reloading cases and never calls
			// MarkLoaded.
			if (barcodeReader.HasChanges())
			{
				return;
			}
			if (requisitionId.HasValue || isDirty)
			{
				CaseOrderRequisitionControl casesControl = barcodeReader;
				List<CaseOrderRequisitionDTO> result = await LoadCaseRequisitionsAsync();
				casesControl.SetCases(result);
			}
			barcodeReader.MarkLoaded();
		}

		public async Task RefreshAdditionalOptionsUi()
		{
			if (dataSource == null)
			{
				dataSource = TabPanelFactory.AddFormTabPanel(tabControl, billingTabPage, dataSource, this);
				// Handlers are attached only when the control is created, so repeated refreshes do
				// not subscribe twice.
				dataSource.SelectedTestsChanged += RefreshTestTreeWithSelection;
				dataSource.TestIdsChanged += RefreshTestTree;
			}
			if (dataSource.IsLoaded())
			{
				return;
			}
			dataSource.SetSubTabIndex(patientId);
			if (requisitionId.HasValue || isDirty)
			{
				AdditionalOptionsTabControl optionsControl = dataSource;
				TabAdditionalOptionsVM result = await LoadAdditionalOptionsAsync();
				await optionsControl.ApplyViewModel(result).LoadAsync();
				// This return keeps the plain LoadAsync below from running a second time.
				return;
			}
			await dataSource.LoadAsync();
		}

		public async Task RefreshAdditionalCopiesUi()
		{
			if (printerComponent == null)
			{
				printerComponent = TabPanelFactory.AddFullTabEditor(tabControl, copiesTabPage, printerComponent);
			}
			// Assigned on every call, even after initialization, as a list copied from
			// orderModel.Tests.
			printerComponent.AvailableTests = orderModel.Tests.ToList();
			if (!printerComponent.IsInitialized())
			{
				if (requisitionId.HasValue || isDirty)
				{
					AdditionalCopiesControl copiesControl = printerComponent;
					// orderId is read before the await, so SetCopies receives the id as it was
					// when loading began.
					int? selectedOrderId = orderId;
					List<AdditionalCopyVM> result = await LoadAdditionalCopyDestinations();
					copiesControl.SetCopies(selectedOrderId, result).Initialize();
				}
				else
				{
					printerComponent.Initialize();
				}
			}
			// Runs on every call, whether or not initialization happened just now.
			printerComponent.ApplyAutoSelectedTests();
		}
	}
}
