/*
 * Loads the requisition form's tabs and the requisition itself through four hand-written async
 * state machines, each driven by the MoveNext method of IAsyncStateMachine. State 0 or 1 marks a
 * resume point after an await, and any other value on entry means a first run. Before suspending,
 * each machine parks its awaiter in a field. On resume it reads that field back and clears it,
 * then sets State to -2 and completes Builder with a result or an exception. The tab machines
 * create their section through TabPanelFactory when it is missing and fetch data only while the
 * section is not yet loaded, refreshed or initialised. The requisition machine shows a splash and
 * awaits background loading, then fetches the main-tab DTO on the thread pool and writes it into
 * the form's controls.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionDocuments;
using LIS.Express.Controls.ExpressOrderRequisitionDocuments.Enums;
using LIS.Express.Controls.ExpressOrderRequisitionHeader;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace App.Billing
{
	internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
	{
		private partial struct CaseOrdersStateMachine : IAsyncStateMachine
		{
			/// <summary>
			/// On a first run the documents section is created if needed. Cases are fetched only
			/// when isBusy is set, and the whole load is skipped while the section has unsaved
			/// changes. MarkLoaded runs whether or not a fetch happened.
			/// </summary>
			void IAsyncStateMachine.MoveNext()
			{
				var state = State;
				var owner = Owner;
				try
				{
					if (state != 0)
					{
						if (owner.documentsSection == null)
						{
							owner.documentsSection = TabPanelFactory.AddFullTabViewer(owner.mainTabControl, owner.labelsTab, owner.documentsSection);
						}
					}

					if (state == 0 || !owner.documentsSection.HasChanges())
					{
						if (state == 0 || owner.isBusy)
						{
							TaskAwaiter<List<CaseOrderRequisitionDTO>> casesAwaiter;
							if (state == 0)
							{
								casesAwaiter = awaiter;
								awaiter = default(TaskAwaiter<List<CaseOrderRequisitionDTO>>);
								State = state = -1;
							}
							else
							{
								// The section is captured before the await, so the cases go to the
								// control that was current when the fetch started.
								caseOrderControl = owner.documentsSection;
								casesAwaiter = owner.GetCasesAsync().GetAwaiter();
								if (!casesAwaiter.IsCompleted)
								{
									// Returning here hands control back to the caller. The builder
									// calls MoveNext again when the task finishes, and it enters
									// with state 0.
									State = state = 0;
									awaiter = casesAwaiter;
									Builder.AwaitUnsafeOnCompleted(ref casesAwaiter, ref this);
									return;
								}
							}

							var result = casesAwaiter.GetResult();
							caseOrderControl.SetCases(result);
							// Cleared so the finished machine no longer holds a reference to the
							// control.
							caseOrderControl = null;
						}

						owner.documentsSection.MarkLoaded();
					}
				}
				catch (Exception exception)
				{
					// -2 marks the machine finished, and the exception is stored in the builder's
					// task for whoever awaits it.
					State = -2;
					Builder.SetException(exception);
					return;
				}

				State = -2;
				Builder.SetResult();
			}

			[System.Diagnostics.DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct CommentsStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder Builder;

			public ExpressOrderRequisitionForm Owner;

			private TaskAwaiter<TabCommentsInfo> awaiter;

			void IAsyncStateMachine.MoveNext()
			{
				var state = State;
				var owner = Owner;
				try
				{
					if (state != 0)
					{
						if (owner.orderingSection == null)
						{
							owner.orderingSection = TabPanelFactory.AddFullTabPanel(owner.mainTabControl, owner.testsTab, owner.orderingSection);
						}
					}

					// IsRefreshed gates the whole load, so once MarkRefreshed has run, later calls
					// only make sure the panel exists.
					if (state == 0 || !owner.orderingSection.IsRefreshed())
					{
						TaskAwaiter<TabCommentsInfo> commentsAwaiter;
						if (state == 0)
						{
							commentsAwaiter = awaiter;
							awaiter = default(TaskAwaiter<TabCommentsInfo>);
							State = state = -1;
						}
						else
						{
							// The filtered comment load runs synchronously before the fetch begins
							// and takes isBusy as its argument.
							owner.orderingSection.LoadRequisitionCommentsFiltered(owner.isBusy);
							commentsAwaiter = owner.GetCommentsTabAsync().GetAwaiter();
							if (!commentsAwaiter.IsCompleted)
							{
								State = state = 0;
								awaiter = commentsAwaiter;
								Builder.AwaitUnsafeOnCompleted(ref commentsAwaiter, ref this);
								return;
							}
						}

						var result = commentsAwaiter.GetResult();
						// A missing requisition id is passed as 0. MarkRefreshed is chained so the
						// next run skips the fetch.
						owner.orderingSection.LoadRequisitionComments(owner.requisitionId ?? 0, result).MarkRefreshed();
					}
				}
				catch (Exception exception)
				{
					State = -2;
					Builder.SetException(exception);
					return;
				}

				State = -2;
				Builder.SetResult();
			}

			[System.Diagnostics.DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct DocumentsStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder Builder;

			public ExpressOrderRequisitionForm Owner;

			private global::LIS.Express.Controls.ExpressOrderRequisitionDocuments.ExpressOrderRequisitionDocuments documentsControl;

			private TaskAwaiter<List<DocumentOrderRequisitionDTO>> awaiter;

			private TaskAwaiter voidAwaiter;

			void IAsyncStateMachine.MoveNext()
			{
				var state = State;
				var owner = Owner;
				try
				{
					// Setup runs only on a first run, never on either resume point. The patient id
					// is re-applied on every first run, and the requisition id only when it has a
					// value.
					if (state != 0 && state != 1)
					{
						if (owner.documentsView == null)
						{
							// A new view is switched to REQUISITION mode only when it is created,
							// not on later runs.
							owner.documentsView = TabPanelFactory.AddRequisitionDocumentsTab(owner.mainTabControl, owner.billingTab, owner.documentsView);
							owner.documentsView.SetControlMode(ControlMode.REQUISITION);
						}

						owner.documentsView.SetPatientId(owner.patientId);
						if (owner.requisitionId.HasValue)
						{
							owner.documentsView.SetRequisitionId(owner.requisitionId.Value);
						}
					}

					// IsInit gates both awaits, so an initialised view is not reloaded.
					if (state == 0 || state == 1 || !owner.documentsView.IsInit())
					{
						TaskAwaiter initAwaiter;
						if (state == 1)
						{
							initAwaiter = voidAwaiter;
							voidAwaiter = default(TaskAwaiter);
							State = state = -1;
						}
						else
						{
							// Document data is fetched only when isBusy is set. Initialize still
							// runs afterwards either way.
							if (state == 0 || owner.isBusy)
							{
								TaskAwaiter<List<DocumentOrderRequisitionDTO>> documentsAwaiter;
								if (state == 0)
								{
									documentsAwaiter = awaiter;
									awaiter = default(TaskAwaiter<List<DocumentOrderRequisitionDTO>>);
									State = state = -1;
								}
								else
								{
									documentsControl = owner.documentsView;
									documentsAwaiter = owner.GetDocumentsAsync().GetAwaiter();
									if (!documentsAwaiter.IsCompleted)
									{
										State = state = 0;
										awaiter = documentsAwaiter;
										Builder.AwaitUnsafeOnCompleted(ref documentsAwaiter, ref this);
										return;
									}
								}

								var result = documentsAwaiter.GetResult();
								documentsControl.SetInfo(result);
								documentsControl = null;
							}

							// Initialize is the second await, so its resume point is state 1.
							initAwaiter = owner.documentsView.Initialize().GetAwaiter();
							if (!initAwaiter.IsCompleted)
							{
								State = state = 1;
								voidAwaiter = initAwaiter;
								Builder.AwaitUnsafeOnCompleted(ref initAwaiter, ref this);
								return;
							}
						}

						initAwaiter.GetResult();
					}
				}
				catch (Exception exception)
				{
					State = -2;
					Builder.SetException(exception);
					return;
				}

				State = -2;
				Builder.SetResult();
			}

			[System.Diagnostics.DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct LoadRequisitionStateMachine2 : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder Builder;

			/// <summary>
			/// RequisitionId is copied into idHolder on the first run, and that copy is what later
			/// steps use.
			/// </summary>
			public int RequisitionId;

			public ExpressOrderRequisitionForm Owner;

			/// <summary>
			/// When set, the continuation blocks on WaitForRequisitionJob before the main tab is
			/// fetched.
			/// </summary>
			public bool ReloadRequested;

			/// <summary>
			/// idHolder carries the requisition id to GetMainTab, which runs on the thread pool. It
			/// is set to null on both exit paths.
			/// </summary>
			private MainTabContext idHolder;

			private TaskAwaiter voidAwaiter;

			private TaskAwaiter<RequisitionMainTabDTO> requisitionAwaiter;

			void IAsyncStateMachine.MoveNext()
			{
				var state = State;
				var owner = Owner;
				try
				{
					TaskAwaiter<RequisitionMainTabDTO> mainTabAwaiter;
					if (state == 1)
					{
						mainTabAwaiter = requisitionAwaiter;
						requisitionAwaiter = default(TaskAwaiter<RequisitionMainTabDTO>);
						State = state = -1;
					}
					else
					{
						TaskAwaiter loadAwaiter;
						if (state == 0)
						{
							loadAwaiter = voidAwaiter;
							voidAwaiter = default(TaskAwaiter);
							State = state = -1;
						}
						else
						{
							idHolder = new MainTabContext();
							idHolder.RequisitionId = RequisitionId;
							// The splash is shown only if none is visible, so a splash opened by a
							// caller is reused rather than stacked.
							if (!SplashHelper.IsSplashVisible)
							{
								SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), global::LIS.Properties.Resources.RequisitionLoading, false, false, ParentFormState.Unlocked);
							}

							loadAwaiter = owner.LoadDataInBackground().GetAwaiter();
							if (!loadAwaiter.IsCompleted)
							{
								State = state = 0;
								voidAwaiter = loadAwaiter;
								Builder.AwaitUnsafeOnCompleted(ref loadAwaiter, ref this);
								return;
							}
						}

						loadAwaiter.GetResult();
						if (ReloadRequested)
						{
							owner.WaitForRequisitionJob(idHolder.RequisitionId);
						}

						// Task.Run moves GetMainTab onto the thread pool, which becomes the second
						// await at state 1.
						mainTabAwaiter = Task.Run(new Func<RequisitionMainTabDTO>(idHolder.GetMainTab)).GetAwaiter();
						if (!mainTabAwaiter.IsCompleted)
						{
							State = state = 1;
							requisitionAwaiter = mainTabAwaiter;
							Builder.AwaitUnsafeOnCompleted(ref mainTabAwaiter, ref this);
							return;
						}
					}

					// From here the DTO is applied to the form. The form is marked busy and not
					// updated, and the tabs are enabled.
					var result = mainTabAwaiter.GetResult();
					owner.isBusy = true;
					owner.Updated = false;
					owner.SetTabsEnabled(true);
					// The window title is subtitleText followed by the requisition code. For
					// example, a subtitle of "Req " and a code of "R42" give "Req R42".
					owner.Text = owner.subtitleText + result.Code;
					// Only the close button stays visible, and the patient search and history
					// controls are hidden below.
					owner.cancelButton.Visible = false;
					owner.saveButton.Visible = false;
					owner.closeButton.Visible = true;
					owner.requisitionHeader.SetHeaderType(HeaderType.Requisition);
					owner.requisitionId = idHolder.RequisitionId;
					owner.patientId = result.PatientId;
					owner.currentOrderNumber = result.Code;
					owner.backWithHistory.Visible = false;
					owner.patientFinder.Visible = false;
					owner.requisitionHeader.SetRequisitionId(idHolder.RequisitionId);
					owner.requisitionHeader.BillingStatusVisibility(false);
					owner.isSaving = result.PrintedLabels;
					// Physicians are applied only when the DTO lists any. The change handler is
					// raised with all of them as added and an empty removed list.
					if (result.Physicians.Any())
					{
						owner.physicianList.SelectedHandles = result.Physicians;
						owner.OnPhysicianChanged(owner.physicianList, new CollectionChangedEventArgs(result.Physicians.ToList(), Enumerable.Empty<int>().ToList()));
					}

					if (owner.requisitionId.HasValue)
					{
						owner.testsTree.SetOrderId(owner.requisitionId.Value);
					}

					// The tests tree gets the order id first, when there is one, and then its
					// tests are replaced with those built from the DTO.
					owner.testsTree.ReplaceTests(owner.BuildTreeTests(result.TestsDto));
					owner.alertOnInactiveTests = result.TestsDto.Any(DelegateCache.RequisitionTestIsActive ?? (DelegateCache.RequisitionTestIsActive = new Func<RequisitionTestDTO, bool>(DelegateCache.Instance.IsRequisitionTestInactive)));
					owner.requisitionHeader.SetRequisitionStatus(result.Status);
					owner.requisitionHeader.SetCancellationReasons(result.CancellationReasons?.ToList());
					owner.busyState.Value = result.CollectionDate;
					// SendNotification is a nullable bool, so null leaves the box unchecked, the
					// same as false.
					owner.urgentCheckBox.Checked = result.SendNotification == true;
					owner.priorityComboBox.EditValue = result.Priority;
					owner.clinicalInfoComboBox.EditValue = result.Fasting;
					owner.testsTree.SetCheckedIds(result.CollectionSitesIds.ToList());
					owner.testsTree.GetCheckedIds();
					owner.requisitionHeader.RefreshControl();
					owner.SetSpecimens(result.SpecimensDto);
					// The splash is closed only after every field has been applied.
					SplashHelper.CloseSplash(true);
				}
				catch (Exception exception)
				{
					State = -2;
					idHolder = null;
					Builder.SetException(exception);
					return;
				}

				State = -2;
				idHolder = null;
				Builder.SetResult();
			}

			[System.Diagnostics.DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}
	}
}
