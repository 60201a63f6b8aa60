/*
 * Lets an operator view and edit one employee's access rights as a checkbox tree. CreateAsync
 * loads the employee off the UI thread, BindDataSource builds a flat three-level list (one root,
 * one node per area group, one node per area) in _permissionDTOs and applies the stored grants,
 * and then the layout combo is wired. Ticking a node cascades the value down through SelectNodes
 * and recomputes its ancestors through PermissionChecked, while the radio group filters the tree
 * by IsGranted. Saving sends either the root grant alone or every granted node to the employee
 * service, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using LIS.Express.Forms.Security.ViewModels;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.Security;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

namespace App.Billing
{
    /// <summary>
    /// Инициализация формы карточки пользователей c привелегиями
    /// </summary>
    internal class PermissionForm : ScannerForm
    {
        #region Properties

        /// <summary>
        /// Both loading and saving read _employeeId.Value, so they need the non-null id that
        /// CreateAsync passes in.
        /// </summary>
        private readonly int? _employeeId;
        /// <summary>
        /// Set by CreateAsync and InitializeControl before each BindDataSource call; SetPermissions
        /// reads its Permissions.
        /// </summary>
        private EmployeeWithPermissionsDTO _employee;
        /// <summary>
        /// Flat list bound to the tree; the hierarchy comes only from each item's Id and
        /// ParentPermissionId. BindDataSource appends to it, so it must be cleared before a
        /// rebuild.
        /// </summary>
        private readonly BindingList<PermissionDto> _permissionDTOs = new BindingList<PermissionDto>();
        /// <summary>
        /// Prefix of the IsGranted filter criteria; concatenating a bool gives e.g. "[IsGranted] =
        /// False". The same strings are used to build filters and to recognise them in
        /// ActiveFilterString.
        /// </summary>
        private const string IsGranted = "[IsGranted] = ";

        private IContainer components;
        private PanelControl topPanel;
        private SimpleButton simpleButton1;
        private TreeList treeList1;
        private PanelControl mainPanel;
        private BindingSource permissionDtoBindingSource;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn colIsGranted;
        private TreeListColumn treeListColumn5;
        private RepositoryItemCheckEdit check;
        private PanelControl bottomPanel;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private Bar bar1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonExpand;
        private BarButtonItem barButtonCollapse;
        private PanelControl billToPanel;
        private RadioGroup radioGroup1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private BehaviorManager behaviorManager1;
        private ExpressCustomLayoutComboBox treeLayoutManager1;
        private LabelControl SeparatorLabel;
        #endregion

        #region Constructor

        /// <summary>
        /// Chains to the private constructor with no employee id.
        /// </summary>
        public PermissionForm() : this(null) { }

        private PermissionForm(int? employeeId)
        {
            _employeeId = employeeId;

            InitializeComponent();

            FormHelpSection = ErrorCode.Code140;
        }

        /// <summary>
        /// Order matters: the employee must be loaded before binding, and the layout combo is built
        /// after binding so it receives the populated tree's layout. The splash closes in finally,
        /// and any load failure propagates to the caller with no form returned.
        /// </summary>
        public static async Task<PermissionForm> CreateAsync(int? employeeId)
        {
            PermissionForm form = new PermissionForm(employeeId);
            SplashHelper.ShowSplashForm(form, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            try
            {
                form._employee = await form.GetEmployeeWithPermissionsAsync();
                form.BindDataSource();

                await form.InitializeLayout();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            return form;
        }

        #endregion

        #region App Logic

        /// <summary>
        /// Ids are assigned sequentially from 1 and regenerated on every build, so stored grants
        /// are matched by Expression, not Id. Example: areas of group A (two areas) and group B
        /// (one area) give root 1, A 2, its areas 3 and 4, B 5, its area 6.
        /// </summary>
        private void BindDataSource()
        {
            int id = 1;

            PermissionDto root = new PermissionDto
            {
                Id = id,
                AreaName = ResourceStrings.GetString2(208612),
                IsRoot = true
            };
            _permissionDTOs.Add(root);

            // Areas are sorted by name before grouping; GroupBy keeps first-occurrence order, so
            // groups follow their alphabetically first area and areas stay name-sorted within a
            // group.
            foreach (IGrouping<string, Area> areaGroup in AreaRegistry.Instance.Areas.OrderBy(q => q.Name)
                .GroupBy(q => q.Group))
            {
                PermissionDto group = new PermissionDto
                {
                    ParentPermissionId = root.Id,
                    Id = ++id,
                    AreaName = areaGroup.Key,
                    ParentPermission = root,
                    IsGroup = true
                };
                _permissionDTOs.Add(group);

                foreach (Area area in areaGroup.Select(q => q))
                {
                    _permissionDTOs.Add(new PermissionDto
                    {
                        ParentPermissionId = group.Id,
                        Id = ++id,
                        AreaName = area.Name,
                        ParentPermission = group
                    });
                }
            }

            // Grants are applied before the list is handed to the tree, so the first render
            // already shows them.
            SetPermissions();

            treeList1.DataSource = _permissionDTOs;
            treeList1.RefreshDataSource();
            treeList1.Refresh(true);
            treeList1.ShowFindPanel();
            treeList1.ExpandAll();
        }

        /// <summary>
        /// Copies each stored grant onto the node with the same Expression; unmatched entries are
        /// skipped. A granted root copies its grant onto every group and area, a group copies onto
        /// its direct areas, and an area affects only itself. Later entries overwrite values set by
        /// earlier ones.
        /// </summary>
        private void SetPermissions()
        {
            foreach (PermissionDTO permissionDTO in _employee.Permissions)
            {
                PermissionDto granted = _permissionDTOs.FirstOrDefault(q => q.Expression == permissionDTO.Expression);

                if (granted == null)
                {
                    continue;
                }

                granted.Value = permissionDTO.Grant;

                if (granted.IsRoot && granted.IsGranted)
                {
                    foreach (PermissionDto claim in _permissionDTOs.Where(q => q.IsGroup))
                    {
                        claim.Value = permissionDTO.Grant;

                        foreach (PermissionDto permission in _permissionDTOs.Where(q => q.ParentPermissionId == claim.Id))
                        {
                            permission.Value = permissionDTO.Grant;
                        }
                    }
                }

                // Only groups reach the loop below; the root and areas stop here.
                if (!granted.IsGroup)
                {
                    continue;
                }

                foreach (PermissionDto permission in _permissionDTOs.Where(q => q.ParentPermissionId == granted.Id))
                {
                    permission.Value = permissionDTO.Grant;
                }
            }
        }

        /// <summary>
        /// Any answer other than Yes leaves everything unchanged. On a completed save the form
        /// closes; if the service throws, the splash still closes but the form stays open.
        /// </summary>
        private async Task SavePermissions()
        {
            if (MessageDialogs.ShowMessage(() => Resources.UpdateConfirmationQuestion, ReviewStage.Rejected, MessageBoxButtons.YesNo,
                    Resources.UpdateConfirmationCaption, ParentForm) != DialogResult.Yes)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            IList<PermissionDTO> permissionDTOs = new List<PermissionDTO>();

            // The root always exists because BindDataSource adds it first.
            PermissionDto rootPermission = _permissionDTOs.FirstOrDefault(q => q.IsRoot);

            // A granted root is sent alone, standing for all areas; otherwise every granted node
            // is sent, groups included.
            if (rootPermission.IsGranted)
            {
                permissionDTOs.Add(new PermissionDTO
                {
                    Active = true,
                    Expression = rootPermission.Expression,
                    Grant = rootPermission.Value.Value
                });
            }
            else
            {
                foreach (PermissionDto permissionDTO in _permissionDTOs.Where(q => q.IsGranted))
                {
                    permissionDTOs.Add(new PermissionDTO
                    {
                        Active = true,
                        Expression = permissionDTO.Expression,
                        Grant = permissionDTO.Value.Value
                    });
                }
            }

            try
            {
                // The service call runs on a worker thread so the UI and splash stay responsive.
                await Task.Run(() =>
                {
                    using (IEmployeeServices employeeServices =
                        GlobalConfiguration.Current.Services
                            .Get<IProviderService>().Create<EmployeeServices>())
                    {
                        employeeServices.SaveEmployeePermissions(_employeeId.Value, permissionDTOs);
                    }
                });
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            Close();
        }

        /// <summary>
        /// Reloads from the service and rebuilds the tree, discarding unsaved edits. The list is
        /// cleared because BindDataSource appends and restarts ids at 1; without clearing, nodes
        /// would be duplicated.
        /// </summary>
        private async Task InitializeControl()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            try
            {
                _employee = await GetEmployeeWithPermissionsAsync();
                treeList1.ClearNodes();
                _permissionDTOs.Clear();

                BindDataSource();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Handlers are attached before Build, and the current tree layout is passed as the initial
        /// data. This is called once, from CreateAsync; a second call would attach the handlers
        /// again.
        /// </summary>
        private async Task InitializeLayout()
        {
            treeLayoutManager1.ApplyLayout += treeLayoutManager1_ApplyLayout;
            treeLayoutManager1.GetLayout += treeLayoutManager1_GetLayout;

            await treeLayoutManager1.Build(FormEnum.EditUsersClaims, GetTreeListLayoutData());
        }

        /// <summary>
        /// Runs the blocking service call on the thread pool so callers can await it from the UI
        /// thread.
        /// </summary>
        private Task<EmployeeWithPermissionsDTO> GetEmployeeWithPermissionsAsync()
        {
            return Task.Run(() => GetEmployeeWithPermissions());
        }

        private EmployeeWithPermissionsDTO GetEmployeeWithPermissions()
        {
            // A new service instance is created per call and disposed by the using block.
            using (IEmployeeServices employeeServices =
                GlobalConfiguration.Current.Services
                    .Get<IProviderService>().Create<EmployeeServices>())
            {
                return employeeServices.GetEmployeeWithPermissionsById(_employeeId.Value);
            }
        }

        #region Фильтрация

        /// <summary>
        /// Synchronises the radio group with the tree's current filter, for example after a
        /// restored layout. The handler is detached so that setting EditValue does not add or
        /// remove the filter again. Values 0, 1 and 2 match the cases in
        /// treeList1_ColumnFilterChanged.
        /// </summary>
        void SetFilterCheck()
        {
            radioGroup1.SelectedIndexChanged -= new EventHandler(treeList1_ColumnFilterChanged);

            string whereClause = treeList1.ActiveFilterString;
            // The False form is tested first; with no IsGranted criterion, 2 (no filter) is
            // selected.
            if (whereClause.Contains(IsGranted + false))
            {
                radioGroup1.EditValue = (short)0;
            }
            else if (whereClause.Contains(IsGranted + true))
            {
                radioGroup1.EditValue = (short)1;
            }
            else
            {
                radioGroup1.EditValue = (short)2;
            }

            radioGroup1.SelectedIndexChanged += new EventHandler(treeList1_ColumnFilterChanged);
        }

        #endregion

        /// <summary>
        /// Serialises the tree's current layout to bytes for Build and the GetLayout event.
        /// </summary>
        byte[] GetTreeListLayoutData()
        {
            MemoryStream stream = new MemoryStream();
            treeList1.SaveLayoutToStream(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// Pushes check onto the nodes up to two levels below the clicked one: for the root, every
        /// group and its areas; for a group, its areas. The inner loop only runs for group
        /// children, so areas below the root are reached through their group.
        /// </summary>
        private void SelectNodes(TreeListNode treeListNode, Boolean check)
        {
            PermissionDto rootPermission = treeList1.GetRow(treeListNode.Id) as PermissionDto;

            if (rootPermission == null)
            {
                return;
            }

            // A group that ends up NotSet means not everything is granted, so the root is cleared
            // as well.
            if(rootPermission.IsGroup && rootPermission.Value == AccessType.NotSet)
            {
                _permissionDTOs.FirstOrDefault(q => q.IsRoot).Value = AccessType.NotSet;
            }

            foreach (PermissionDto item in _permissionDTOs.Where(q => q.ParentPermissionId == rootPermission.Id))
            {
                item.Value = check ? AccessType.Granted : AccessType.NotSet;

                if (!item.IsGroup)
                {
                    continue;
                }

                foreach (PermissionDto childItem in _permissionDTOs.Where(q => q.ParentPermissionId == item.Id))
                {
                    childItem.Value = check ? AccessType.Granted : AccessType.NotSet;
                }
            }
        }

        /// <summary>
        /// Walks up the ancestors after a change. An ungranted node clears its parent; a granted
        /// node grants its parent only when all siblings are granted. Example: group 2 with areas 3
        /// and 4, where 4 is granted; granting 3 grants group 2, and the root follows only if every
        /// group is granted.
        /// </summary>
        private void PermissionChecked(PermissionDto permission)
        {
            PermissionDto parent = _permissionDTOs.SingleOrDefault(q => q.Id == permission.ParentPermissionId);

            // Recursion ends at the root: its ParentPermissionId is never set here and ids start
            // at 1, so no node matches.
            if (parent == null)
            {
                return;
            }

            if (!permission.IsGranted)
            {
                parent.IsGranted = false;

                PermissionChecked(parent);
                return;
            }

            bool granted = _permissionDTOs.Where(q => q.ParentPermissionId == permission.ParentPermissionId).All(q => q.IsGranted);
            parent.IsGranted = granted;

            PermissionChecked(parent);
        }

        #endregion

        #region Event Handlers

        private void treeLayoutManager1_GetLayout(object sender, LayoutEventArgs e)
        {
            e.Layout = GetTreeListLayoutData();
        }

        /// <summary>
        /// Write leaves the stream position at the end, so it is rewound before restoring. The
        /// filter radio is then resynchronised because the restored layout may carry a filter.
        /// </summary>
        private void treeLayoutManager1_ApplyLayout(object sender, LayoutEventArgs e)
        {
            MemoryStream stream = new MemoryStream();
            try
            {
                stream.Write(e.Layout, 0, e.Layout.Length);
                stream.Seek(0, SeekOrigin.Begin);
                treeList1.RestoreLayoutFromStream(stream);
                SetFilterCheck();
            }
            finally
            {
                stream.Dispose();
            }
        }

        /// <summary>
        /// async void because it is an event handler; the UI thread is free while the save awaits.
        /// </summary>
        private async void simpleButton1_Click(object sender, EventArgs e)
        {
            await SavePermissions();
        }

        /// <summary>
        /// Reads the new state from the editor that raised the event and applies it to the first
        /// selected node.
        /// </summary>
        private void check_Click(object sender, EventArgs e)
        {
            bool isSelected = (bool)(sender as CheckEdit).EditValue;

            TreeListNode treeListNode = treeList1.NodesIterator.All.FirstOrDefault(q => q.Selected);

            if(treeListNode == null)
            {
                return;
            }

            PermissionDto permission = treeList1.GetDataRecordByNode(treeListNode) as PermissionDto;

            if (permission == null)
            {
                return;
            }

            permission.Value = isSelected ? AccessType.Granted : AccessType.NotSet;
            // Detached while cascading and refreshing so these programmatic updates are not
            // handled as further clicks; reattached at the end.
            check.CheckedChanged -= new EventHandler(check_Click);

            // Only the root and groups have descendants to cascade to, while every node's
            // ancestors are recomputed.
            if (permission.IsRoot || permission.IsGroup)
            {
                SelectNodes(treeListNode, isSelected);
            }

            PermissionChecked(permission);

            treeList1.Refresh();
            check.CheckedChanged += new EventHandler(check_Click);
        }

        private void barButtonExpand_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.ExpandAll();
        }

        private void barButtonCollapse_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.CollapseAll();
        }

        /// <summary>
        /// Reloads permissions from the service, dropping unsaved changes.
        /// </summary>
        private async void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            await InitializeControl();
        }

        private void treeList1_ColumnFilterChanged(object sender, EventArgs e)
        {
            // EditValue holds a short (0, 1 or 2) set by the radio items, so its text parses as an
            // int.
            int index = int.Parse(radioGroup1.EditValue.ToString());

            switch (index)
            {
                case 0:
                    treeList1.ActiveFilter.Add(treeList1.Columns[colIsGranted.FieldName],
                                               new TreeListColumnFilterInfo(IsGranted + false));
                    break;
                case 1:
                    treeList1.ActiveFilter.Add(treeList1.Columns[colIsGranted.FieldName],
                                               new TreeListColumnFilterInfo(IsGranted + true));
                    break;
                case 2:
                    // The "all" choice removes the IsGranted filter and leaves filters on other
                    // columns alone.
                    treeList1.ActiveFilter.Remove(treeList1.Columns[colIsGranted.FieldName]);
                    break;
                default:
                    break;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is null-checked because it is only created in InitializeComponent.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The check editor's CheckedChanged is wired to check_Click, the
        /// radio group's SelectedIndexChanged to the filter handler, and the radio starts at 2,
        /// meaning no filter.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PermissionForm));
            topPanel = new PanelControl();
            simpleButton1 = new SimpleButton();
            treeList1 = new TreeList();
            treeListColumn1 = new TreeListColumn();
            treeListColumn2 = new TreeListColumn();
            treeListColumn3 = new TreeListColumn();
            colIsGranted = new TreeListColumn();
            check = new RepositoryItemCheckEdit();
            treeListColumn5 = new TreeListColumn();
            permissionDtoBindingSource = new BindingSource(components);
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            mainPanel = new PanelControl();
            billToPanel = new PanelControl();
            bottomPanel = new PanelControl();
            radioGroup1 = new RadioGroup();
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            barButtonItem2 = new BarButtonItem();
            barButtonExpand = new BarButtonItem();
            barButtonCollapse = new BarButtonItem();
            standaloneBarDockControl1 = new StandaloneBarDockControl();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            behaviorManager1 = new BehaviorManager(components);
            treeLayoutManager1 = new ExpressCustomLayoutComboBox();
            SeparatorLabel = new LabelControl();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)treeList1).BeginInit();
            ((ISupportInitialize)check).BeginInit();
            ((ISupportInitialize)permissionDtoBindingSource).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((ISupportInitialize)mainPanel).BeginInit();
            mainPanel.SuspendLayout();
            ((ISupportInitialize)billToPanel).BeginInit();
            billToPanel.SuspendLayout();
            ((ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((ISupportInitialize)radioGroup1.Properties).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)behaviorManager1).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(726, 4);
            // 
            // topPanel
            // 
            topPanel.AutoSize = true;
            topPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            topPanel.BorderStyle = BorderStyles.NoBorder;
            topPanel.Controls.Add(SeparatorLabel);
            topPanel.Controls.Add(treeLayoutManager1);
            topPanel.Controls.Add(simpleButton1);
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new Point(0, 0);
            topPanel.Name = ResourceStrings.GetString2(105724);
            topPanel.Size = new Size(726, 31);
            topPanel.TabIndex = 1;
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButton1.ImageOptions.Image = Resources.save_oclimg16;
            simpleButton1.Location = new Point(646, 4);
            simpleButton1.Name = ResourceStrings.GetString2(106261);
            simpleButton1.Size = new Size(75, 24);
            simpleButton1.TabIndex = 0;
            simpleButton1.Text = ResourceStrings.GetString2(69289);
            simpleButton1.Click += new EventHandler(simpleButton1_Click);
            // 
            // treeList1
            // 
            treeList1.Columns.AddRange(new TreeListColumn[] { treeListColumn1, treeListColumn2, treeListColumn3, colIsGranted, treeListColumn5 });
            treeList1.Cursor = Cursors.Arrow;
            treeList1.CustomizationFormBounds = new Rectangle(626, 335, 284, 299);
            treeList1.DataSource = permissionDtoBindingSource;
            treeList1.Dock = DockStyle.Fill;
            treeList1.KeyFieldName = ResourceStrings.GetString2(82514);
            treeList1.Location = new Point(2, 2);
            treeList1.Name = ResourceStrings.GetString2(208667);
            treeList1.OptionsView.AutoWidth = false;
            treeList1.OptionsView.ShowTreeLines = DefaultBoolean.True;
            treeList1.OptionsView.ShowVertLines = false;
            treeList1.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Panel;
            treeList1.ParentFieldName = ResourceStrings.GetString2(208676);
            treeList1.RepositoryItems.AddRange(new RepositoryItem[] { check, repositoryItemCheckEdit1 });
            treeList1.Size = new Size(722, 639);
            treeList1.TabIndex = 2;
            // 
            // treeListColumn1
            // 
            treeListColumn1.FieldName = ResourceStrings.GetString2(208713);
            treeListColumn1.Name = ResourceStrings.GetString2(208746);
            treeListColumn1.OptionsColumn.AllowEdit = false;
            treeListColumn1.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn2
            // 
            treeListColumn2.Caption = ResourceStrings.GetString2(208785);
            treeListColumn2.FieldName = ResourceStrings.GetString2(208806);
            treeListColumn2.Name = ResourceStrings.GetString2(208823);
            treeListColumn2.OptionsColumn.AllowEdit = false;
            treeListColumn2.OptionsColumn.ReadOnly = true;
            treeListColumn2.OptionsEditForm.UseEditorColRowSpan = false;
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 0;
            treeListColumn2.Width = 465;
            // 
            // treeListColumn3
            // 
            treeListColumn3.FieldName = ResourceStrings.GetString2(6082);
            treeListColumn3.Name = ResourceStrings.GetString2(208846);
            treeListColumn3.OptionsColumn.AllowFocus = false;
            treeListColumn3.OptionsColumn.ReadOnly = true;
            // 
            // colIsGranted
            // 
            colIsGranted.ColumnEdit = check;
            colIsGranted.FieldName = ResourceStrings.GetString2(208648);
            colIsGranted.Name = ResourceStrings.GetString2(208863);
            colIsGranted.Visible = true;
            colIsGranted.VisibleIndex = 1;
            colIsGranted.Width = 177;
            // 
            // check
            // 
            check.AllowFocused = false;
            check.AutoHeight = false;
            check.Name = ResourceStrings.GetString2(208888);
            check.CheckedChanged += new EventHandler(check_Click);
            // 
            // treeListColumn5
            // 
            treeListColumn5.FieldName = ResourceStrings.GetString2(208937);
            treeListColumn5.Name = ResourceStrings.GetString2(208958);
            treeListColumn5.OptionsColumn.AllowEdit = false;
            treeListColumn5.OptionsColumn.ReadOnly = true;
            // 
            // permissionDtoBindingSource
            // 
            permissionDtoBindingSource.DataSource = typeof(PermissionDto);
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = ResourceStrings.GetString2(208985);
            // 
            // mainPanel
            // 
            mainPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mainPanel.BorderStyle = BorderStyles.NoBorder;
            mainPanel.Controls.Add(billToPanel);
            mainPanel.Controls.Add(bottomPanel);
            mainPanel.Controls.Add(topPanel);
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 4);
            mainPanel.Name = ResourceStrings.GetString2(169448);
            mainPanel.Size = new Size(726, 706);
            mainPanel.TabIndex = 3;
            // 
            // billToPanel
            // 
            billToPanel.Controls.Add(treeList1);
            billToPanel.Dock = DockStyle.Fill;
            billToPanel.Location = new Point(0, 63);
            billToPanel.Name = ResourceStrings.GetString2(209034);
            billToPanel.Size = new Size(726, 643);
            billToPanel.TabIndex = 4;
            // 
            // bottomPanel
            // 
            bottomPanel.BorderStyle = BorderStyles.NoBorder;
            bottomPanel.Controls.Add(radioGroup1);
            bottomPanel.Controls.Add(standaloneBarDockControl1);
            bottomPanel.Dock = DockStyle.Top;
            bottomPanel.Location = new Point(0, 31);
            bottomPanel.Name = ResourceStrings.GetString2(176901);
            bottomPanel.Size = new Size(726, 32);
            bottomPanel.TabIndex = 3;
            // 
            // radioGroup1
            // 
            radioGroup1.AutoSizeInLayoutControl = true;
            radioGroup1.EditValue = (short)2;
            radioGroup1.Location = new Point(496, 5);
            radioGroup1.MenuManager = barManager1;
            radioGroup1.Name = ResourceStrings.GetString2(167658);
            radioGroup1.Properties.BorderStyle = BorderStyles.NoBorder;
            radioGroup1.Properties.ColumnIndent = 15;
            radioGroup1.Properties.ItemHorzAlignment = RadioItemHorzAlignment.Near;
            radioGroup1.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem((short)2, ResourceStrings.GetString2(6093)),
                new RadioGroupItem((short)1, ResourceStrings.GetString2(209061)),
                new RadioGroupItem((short)0, ResourceStrings.GetString2(209076))
            });
            radioGroup1.Properties.ItemsLayout = RadioGroupItemsLayout.Flow;
            radioGroup1.RightToLeft = RightToLeft.Yes;
            radioGroup1.Size = new Size(209, 23);
            radioGroup1.TabIndex = 3;
            radioGroup1.SelectedIndexChanged += new EventHandler(treeList1_ColumnFilterChanged);
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.DockControls.Add(standaloneBarDockControl1);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { barButtonItem2, barButtonExpand, barButtonCollapse });
            barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            bar1.BarName = ResourceStrings.GetString2(209097);
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Standalone;
            bar1.FloatLocation = new Point(456, 163);
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(barButtonItem2),
                new LinkPersistInfo(barButtonExpand),
                new LinkPersistInfo(barButtonCollapse)
            });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.AutoPopupMode = BarAutoPopupMode.OnlyMenu;
            bar1.OptionsBar.DrawBorder = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.StandaloneBarDockControl = standaloneBarDockControl1;
            bar1.Text = ResourceStrings.GetString2(209097);
            // 
            // barButtonItem2
            // 
            barButtonItem2.Caption = ResourceStrings.GetString2(209114);
            barButtonItem2.Id = 0;
            barButtonItem2.ImageOptions.Image = Resources.refresh_page_option;
            barButtonItem2.Name = ResourceStrings.GetString2(104289);
            barButtonItem2.ItemClick += new ItemClickEventHandler(barButtonItem2_ItemClick);
            // 
            // barButtonExpand
            // 
            barButtonExpand.Caption = ResourceStrings.GetString2(209129);
            barButtonExpand.Id = 1;
            barButtonExpand.ImageOptions.Image = Resources.Expand;
            barButtonExpand.Name = ResourceStrings.GetString2(209148);
            barButtonExpand.ItemClick += new ItemClickEventHandler(barButtonExpand_ItemClick);
            // 
            // barButtonCollapse
            // 
            barButtonCollapse.Caption = ResourceStrings.GetString2(209177);
            barButtonCollapse.Id = 2;
            barButtonCollapse.ImageOptions.Image = Resources.Collapse;
            barButtonCollapse.Name = ResourceStrings.GetString2(209200);
            barButtonCollapse.ItemClick += new ItemClickEventHandler(barButtonCollapse_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            standaloneBarDockControl1.CausesValidation = false;
            standaloneBarDockControl1.Dock = DockStyle.Left;
            standaloneBarDockControl1.Location = new Point(0, 0);
            standaloneBarDockControl1.Manager = barManager1;
            standaloneBarDockControl1.Name = ResourceStrings.GetString2(209229);
            standaloneBarDockControl1.Size = new Size(490, 32);
            standaloneBarDockControl1.Text = ResourceStrings.GetString2(209232);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(726, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 710);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(726, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 710);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(726, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 710);
            // 
            // treeLayoutManager1
            // 
            treeLayoutManager1.Location = new Point(339, 5);
            treeLayoutManager1.Name = ResourceStrings.GetString2(169258);
            treeLayoutManager1.Size = new Size(301, 22);
            treeLayoutManager1.TabIndex = 98;
            // 
            // SeparatorLabel
            // 
            SeparatorLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            SeparatorLabel.Appearance.Options.UseFont = true;
            SeparatorLabel.Location = new Point(272, 8);
            SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            SeparatorLabel.Size = new Size(61, 13);
            SeparatorLabel.TabIndex = 99;
            SeparatorLabel.Text = ResourceStrings.GetString2(169287);
            // 
            // PermissionForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(726, 710);
            Controls.Add(mainPanel);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(209283));
            IconOptions.ShowIcon = false;
            Name = ResourceStrings.GetString2(209340);
            Text = ResourceStrings.GetString2(209340);
            Controls.SetChildIndex(barDockControlTop, 0);
            Controls.SetChildIndex(barDockControlBottom, 0);
            Controls.SetChildIndex(barDockControlRight, 0);
            Controls.SetChildIndex(barDockControlLeft, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(mainPanel, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((ISupportInitialize)treeList1).EndInit();
            ((ISupportInitialize)check).EndInit();
            ((ISupportInitialize)permissionDtoBindingSource).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((ISupportInitialize)mainPanel).EndInit();
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            ((ISupportInitialize)billToPanel).EndInit();
            billToPanel.ResumeLayout(false);
            ((ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            ((ISupportInitialize)radioGroup1.Properties).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)behaviorManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
