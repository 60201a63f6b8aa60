/*
 * A dialog for editing a list of additional copies in an AdditionalCopiesControl; each copy pairs
 * an email or fax destination with a set of tests. The active tests must be loaded first, through
 * CreateAsync or LoadDataAsync. The loaded list is the lookup for turning bare test ids into tree
 * rows with profile, panel and child levels. Callers then pass ids to LoadSelectedTests and stored
 * copies to LoadAdditionalCopies, show the dialog, and after an OK result read the edited copies
 * back as DTOs from EnumerateAdditionalCopyDtos. Removing a copy in the control first asks the
 * user to confirm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Controls.ExpressAdditionalCopies;
using LIS.Express.Controls.ExpressAdditionalCopies.ViewModels;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;

namespace App.Billing
{
    internal class AdditionalCopiesDialog : ScannerForm
    {
        /// <summary>
        /// Holds the task started by LoadDataAsync, so it stays reachable after the await.
        /// </summary>
        private Task _additionalCopiesLoadingTask;
        /// <summary>
        /// Active tests fetched by LoadTestsAsync, and the only source SelectedTestsTreeState
        /// searches. It is null until loading completes, so every id-to-tree conversion must run
        /// after that.
        /// </summary>
        private List<TestOrderRequisitionDTO> _orderRequisitions;
        private IContainer components;
        private AdditionalCopiesControl _uxAdditionalCopies;
        private PanelControl _uxContentPanel;
        private PanelControl _uxButtonsPanel;
        private SimpleButton _uxSave;
        private SimpleButton _uxCancel;

        public AdditionalCopiesDialog()
        {
            InitializeComponent();
            // Hooked here so every removal request in the control goes through the confirmation
            // prompt in OnRemoveAdditionalCopy.
            _uxAdditionalCopies.RemoveAdditionalCopy += OnRemoveAdditionalCopy;
        }

        /// <summary>
        /// A constructor cannot await, so this factory returns the form only once the active tests
        /// are loaded and the Load methods can resolve ids.
        /// </summary>
        public static Task<AdditionalCopiesDialog> CreateAsync()
        {
            var form = new AdditionalCopiesDialog();
            return form.InitializeAsync();
        }

        private async Task<AdditionalCopiesDialog> InitializeAsync()
        {
            await LoadDataAsync();
            return this;
        }

        /// <summary>
        /// Unlike LoadAdditionalCopies, the rows are not deduplicated by Id, so a test reached
        /// through two selected parents appears twice.
        /// </summary>
        public void LoadSelectedTests(IEnumerable<int> selectedTestsId)
        {
            var selectedTests = SelectedTestsTreeState(selectedTestsId).ToList();
            _uxAdditionalCopies.AvailableTests = selectedTests;
        }

        /// <summary>
        /// Each DTO becomes a view model whose SelectedTests tree is rebuilt from its stored test
        /// ids, and the whole list then replaces the control's copies.
        /// </summary>
        public void LoadAdditionalCopies(IEnumerable<StandingOrderAdditionalCopyDTO> standingOrderNotifications)
        {
            var standingOrdersVM = new List<AdditionalCopyVM>();
            foreach (var order in standingOrderNotifications)
            {
                var additionalCopy = new AdditionalCopyVM
                {
                    DestinationId = order.DestinationId,
                    Active = order.Active,
                    Id = order.Id,
                    Attention = order.Attention,
                    Comments = order.Body,
                    CreatedDate = order.CreatedDate,
                    DestinationName = order.DestinationName,
                    DestinationType = order.DestinationType,
                    EmailFax = order.DestinationType == DestinationType.Email ? order.Email : order.Fax,
                    SelectAutomaticallyAllTests = order.SelectAutomaticallyAllTests,
                    SelectedTestsId = order.Tests.Select(t => t.TestId).ToList(),
                    SelectedTestsNames = string.Join("; ", order.Tests.Select(t => t.TestName)),
                    SelectedTests = new List<TreeTestInfo>()
                };
                // Expansion can return the same test more than once. For example, selecting
                // profile P and its child T yields T at Level 1 under P, then T again at Level 0.
                // Only the first row for each Id is kept, here the Level 1 child.
                foreach (var selectedTestId in SelectedTestsTreeState(additionalCopy.SelectedTestsId))
                {
                    if (!additionalCopy.SelectedTests.Any(t => t.Id == selectedTestId.Id))
                    {
                        additionalCopy.SelectedTests.Add(selectedTestId);
                    }
                }
                standingOrdersVM.Add(additionalCopy);
            }

            _uxAdditionalCopies.SetCopies(standingOrdersVM).Initialize();
        }

        /// <summary>
        /// This is an iterator, so GetCopies runs only when the caller first enumerates the result,
        /// not when this method is called. ToList snapshots the copies so later edits in the
        /// control do not affect an enumeration already in progress.
        /// </summary>
        public IEnumerable<StandingOrderAdditionalCopyDTO> EnumerateAdditionalCopyDtos()
        {
            var additionalCopies = _uxAdditionalCopies.GetCopies();
            foreach (var additionalCopy in additionalCopies.ToList())
            {
                yield return new StandingOrderAdditionalCopyDTO
                {
                    Id = additionalCopy.Id,
                    DestinationId = additionalCopy.DestinationId,
                    Attention = additionalCopy.Attention,
                    Body = additionalCopy.Comments,
                    CreatedDate = additionalCopy.CreatedDate,
                    Email = additionalCopy.DestinationType == DestinationType.Email ? additionalCopy.EmailFax : string.Empty,
                    Fax = additionalCopy.DestinationType == DestinationType.Fax ? additionalCopy.EmailFax : string.Empty,
                    SelectAutomaticallyAllTests = additionalCopy.SelectAutomaticallyAllTests,
                    Tests = additionalCopy.SelectedTests.Select(t => new TestSelectedDTO()
                    {
                        Id = t.Id,
                        TestId = t.Id,
                        IsSelected = t.IsSelected,
                        Level = t.Level,
                        Active = true
                    }).ToList(),
                    Active = additionalCopy.Active
                };  
            }
        }

        public void RefreshAdditionalCopies()
        {
            // Empties the control's copy list; tests already loaded in _orderRequisitions are
            // kept.
            _uxAdditionalCopies.ClearCopies();
        }

        public async Task LoadDataAsync()
        {
            _additionalCopiesLoadingTask = LoadTestsAsync();
            await _additionalCopiesLoadingTask;
        }

        private async Task LoadTestsAsync()
        {
            using (var testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                // GetActive and ToList run on a thread-pool thread, so the results are complete
                // before the using block disposes the service. The await frees the caller's thread
                // while the query runs.
                _orderRequisitions = await Task.Run(() => testService.GetActive().ToList());
            }
        }

        /// <summary>
        /// Expands each id into tree rows. A profile gives itself at Level 0, its plain children at
        /// Level 1, then each child panel at Level 1 followed by all of that panel's children at
        /// Level 2. A panel gives itself plus its plain children. Any other type gives one Level 0
        /// row. Example: profile P with ChildrenIds [A, Q], where Q is a panel with [B, C], yields
        /// P(0), A(1), Q(1), B(2), C(2).
        /// </summary>
        private IEnumerable<TreeTestInfo> SelectedTestsTreeState(IEnumerable<int> selectedTestsId)
        {
            var selectedTests = new List<TreeTestInfo>();
            foreach (var testId in selectedTestsId)
            {
                // A linear search of the loaded list for each id.
                var testData = _orderRequisitions.FirstOrDefault(i => i.Id == testId);
                // testData is null when the id is not among the active tests loaded by
                // LoadTestsAsync. Such ids are skipped.
                if (testData == null)
                {
                    continue;
                }
                if (testData.Type == TestType.Profile)
                {
                    var parent = new TreeTestInfo
                    {
                        Id = testData.Id,
                        Code = testData.Code,
                        TestName = testData.Name,
                        ReferenceLab = testData.ReferenceLab,
                        LimitedCoverage = testData.LimitedCoverage,
                        OrderEntryAlert = testData.OrderEntryAlert,
                        EnteredManually = true,
                        TestType = testData.Type,
                        BillingType = testData.BillingType,
                        Level = 0,
                        ChildrenIds = testData.ChildrenIds,
                        HasABN = testData.HasABN,
                        HasAOEs = testData.HasAOEs
                    };
                    selectedTests.Add(parent);
                    // Children keep the order of _orderRequisitions, not of ChildrenIds. Ids
                    // missing from the active list drop out silently.
                    var childTests = _orderRequisitions.Where(t => parent.ChildrenIds.Contains(t.Id)).ToList();
                    selectedTests.AddRange(childTests
                        .Where(c => c.Type != TestType.Panel && c.Type != TestType.Profile)
                        .Select(test => new TreeTestInfo
                        {
                            Id = test.Id,
                            ParentId = parent.Id,
                            Code = test.Code,
                            TestName = test.Name,
                            TestType = test.Type,
                            ReferenceLab = test.ReferenceLab,
                            LimitedCoverage = test.LimitedCoverage,
                            OrderEntryAlert = test.OrderEntryAlert,
                            EnteredManually = true,
                            Level = 1,
                            HasAOEs = test.HasAOEs,
                            HasABN = test.HasABN
                        }).ToList());

                    var profiles = childTests.Where(t => t.Type == TestType.Panel);
                    foreach (var profile in profiles)
                    {
                        var profileData = new TreeTestInfo
                        {
                            Id = profile.Id,
                            ParentId = parent.Id,
                            Code = profile.Code,
                            TestName = profile.Name,
                            TestType = profile.Type,
                            ReferenceLab = profile.ReferenceLab,
                            LimitedCoverage = profile.LimitedCoverage,
                            OrderEntryAlert = profile.OrderEntryAlert,
                            Level = 1,
                            ChildrenIds = profile.ChildrenIds,
                            EnteredManually = true,
                            HasAOEs = profile.HasAOEs,
                            HasABN = profile.HasABN
                        };
                        selectedTests.Add(profileData);

                        // No type filter at this depth, so every active child of the panel becomes
                        // a Level 2 row, whatever its type.
                        var childTestsForProfile = _orderRequisitions.Where(t => profile.ChildrenIds.Contains(t.Id));
                        selectedTests.AddRange(childTestsForProfile.Select(cc => new TreeTestInfo
                        {
                            Id = cc.Id,
                            ParentId = profileData.Id,
                            Code = cc.Code,
                            ReferenceLab = cc.ReferenceLab,
                            TestName = cc.Name,
                            TestType = cc.Type,
                            LimitedCoverage = cc.LimitedCoverage,
                            OrderEntryAlert = cc.OrderEntryAlert,
                            EnteredManually = true,
                            Level = 2,
                            HasAOEs = cc.HasAOEs,
                            HasABN = cc.HasABN
                        }).ToList()); 
                    }
                }
                else if (testData.Type == TestType.Panel)
                {
                    var panelParent = new TreeTestInfo
                    {
                        Id = testData.Id,
                        Code = testData.Code,
                        TestName = testData.Name,
                        ReferenceLab = testData.ReferenceLab,
                        LimitedCoverage = testData.LimitedCoverage,
                        OrderEntryAlert = testData.OrderEntryAlert,
                        EnteredManually = true,
                        TestType = testData.Type,
                        BillingType = testData.BillingType,
                        Level = 0,
                        ChildrenIds = testData.ChildrenIds,
                        HasAOEs = testData.HasAOEs,
                        HasABN = testData.HasABN
                    };
                    selectedTests.Add(panelParent);
                    var childTests = _orderRequisitions.Where(t => panelParent.ChildrenIds.Contains(t.Id));
                    // Nested panels and profiles under a panel are dropped, keeping a panel tree
                    // two levels deep.
                    selectedTests.AddRange(childTests.Where(t => t.Type != TestType.Panel && t.Type != TestType.Profile).Select(test => new TreeTestInfo
                    {
                        Id = test.Id,
                        ParentId = panelParent.Id,
                        Code = test.Code,
                        TestName = test.Name,
                        TestType = test.Type,
                        ReferenceLab = test.ReferenceLab,
                        LimitedCoverage = test.LimitedCoverage,
                        OrderEntryAlert = test.OrderEntryAlert,
                        EnteredManually = true,
                        Level = 1,
                        HasAOEs = test.HasAOEs,
                        HasABN = test.HasABN
                    }).ToList());
                }                
                else
                {
                    selectedTests.Add(new TreeTestInfo
                    {
                        Id = testData.Id,
                        Code = testData.Code,
                        TestName = testData.Name,
                        ReferenceLab = testData.ReferenceLab,
                        LimitedCoverage = testData.LimitedCoverage,
                        OrderEntryAlert = testData.OrderEntryAlert,
                        EnteredManually = true,
                        TestType = testData.Type,
                        BillingType = testData.BillingType,
                        HasAOEs = testData.HasAOEs,
                        HasABN = testData.HasABN,
                        Level = 0,
                    });
                }
            }
            return selectedTests;
        }

        /// <summary>
        /// Setting DialogResult before Close lets the caller tell Save from Cancel and decide
        /// whether to read EnumerateAdditionalCopyDtos.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnRemoveAdditionalCopy(RemoveAdditionalCopyEventArgs e)
        {
            // The removal goes ahead only when the user answers OK; Cancel or closing the message
            // sets e.Cancel and keeps the copy.
            e.Cancel = MessageDialogs.ShowMessage(Resources.StandingOrderAlertRemoveAdditionalCopy, ReviewStage.Approved, MessageBoxButtons.OKCancel, "", this) != DialogResult.OK;
        }

        /// <summary>
        /// Disposes the designer container; the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout and initialization while the panels and buttons are built, then resumes
        /// them in matching order at the end. Heights add up to the client area: header 4 plus
        /// content 302 plus buttons 37 equals 343.
        /// </summary>
        private void InitializeComponent()
        {
            _uxAdditionalCopies = new AdditionalCopiesControl();
            _uxContentPanel = new PanelControl();
            _uxButtonsPanel = new PanelControl();
            _uxSave = new SimpleButton();
            _uxCancel = new SimpleButton();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)_uxContentPanel).BeginInit();
            _uxContentPanel.SuspendLayout();
            ((ISupportInitialize)_uxButtonsPanel).BeginInit();
            _uxButtonsPanel.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(709, 4);
            // 
            // _uxAdditionalCopies
            // 
            _uxAdditionalCopies.Dock = DockStyle.Fill;
            _uxAdditionalCopies.Location = new Point(0, 0);
            _uxAdditionalCopies.Name = ResourceStrings.GetString2(184267);
            _uxAdditionalCopies.Size = new Size(709, 302);
            _uxAdditionalCopies.TabIndex = 1;
            // 
            // _uxContentPanel
            // 
            _uxContentPanel.BorderStyle = BorderStyles.NoBorder;
            _uxContentPanel.Controls.Add(_uxAdditionalCopies);
            _uxContentPanel.Dock = DockStyle.Fill;
            _uxContentPanel.Location = new Point(0, 4);
            _uxContentPanel.Name = ResourceStrings.GetString2(164953);
            _uxContentPanel.Size = new Size(709, 302);
            _uxContentPanel.TabIndex = 2;
            // 
            // _uxButtonsPanel
            // 
            _uxButtonsPanel.BorderStyle = BorderStyles.NoBorder;
            _uxButtonsPanel.Controls.Add(_uxSave);
            _uxButtonsPanel.Controls.Add(_uxCancel);
            _uxButtonsPanel.Dock = DockStyle.Bottom;
            _uxButtonsPanel.Location = new Point(0, 306);
            _uxButtonsPanel.Name = ResourceStrings.GetString2(184310);
            _uxButtonsPanel.Size = new Size(709, 37);
            _uxButtonsPanel.TabIndex = 3;
            // 
            // _uxSave
            // 
            _uxSave.ImageOptions.Image = Resources.save_oclimg16;
            _uxSave.Location = new Point(553, 6);
            _uxSave.Name = ResourceStrings.GetString2(106261);
            _uxSave.Size = new Size(75, 23);
            _uxSave.TabIndex = 1;
            _uxSave.Text = ResourceStrings.GetString2(69289);
            _uxSave.Click += OnSaveClick;
            // 
            // _uxCancel
            // 
            _uxCancel.ImageOptions.Image = Resources.cancel_oclimg16;
            _uxCancel.Location = new Point(634, 6);
            _uxCancel.Name = ResourceStrings.GetString2(106276);
            _uxCancel.Size = new Size(75, 23);
            _uxCancel.TabIndex = 0;
            _uxCancel.Text = ResourceStrings.GetString2(106295);
            _uxCancel.Click += OnCancelClick;
            // 
            // AdditionalCopiesDialog
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(709, 343);
            Controls.Add(_uxContentPanel);
            Controls.Add(_uxButtonsPanel);
            Name = ResourceStrings.GetString2(184347);
            Text = ResourceStrings.GetString2(184410);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(_uxButtonsPanel, 0);
            Controls.SetChildIndex(_uxContentPanel, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)_uxContentPanel).EndInit();
            _uxContentPanel.ResumeLayout(false);
            ((ISupportInitialize)_uxButtonsPanel).EndInit();
            _uxButtonsPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
