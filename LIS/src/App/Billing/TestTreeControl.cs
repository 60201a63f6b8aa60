/*
 * A WinForms user control that shows a list of tests in a DevExpress TreeList and lets callers
 * add, merge, remove or replace those tests and read their ids back. The constructor binds
 * testInfos to the tree and physicianRows to both the physician lookup editor and the physician
 * grid, so changing these lists is what changes the displayed rows. Tree selection decides which
 * action buttons are enabled, and LockAddButton keeps ConfirmButton2 disabled through later
 * selection changes. Every mutating method first calls UncheckAllNodes, ResetInsertedFlags and
 * CollapseTree, then edits the list. The add paths report new items through OnTestsSelected,
 * RemoveTests reports through OnTestsRemoved, and ReplaceTests reports nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using System;
using System.ComponentModel;
using LIS.Properties;

namespace App.Billing
{
    internal partial class TestTreeControl : UserControl
    {
        /// <summary>
        /// The tree's data source, created and bound in the constructor. Adding to or removing from
        /// this list adds or removes tree rows.
        /// </summary>
        private BindingList<TreeTestInfo> testInfos;
        /// <summary>
        /// One list is shared by PhysicianLookUp and PhysicianGrid. AddOrUpdateTests checks its
        /// count to decide whether to assign a physician to new tests automatically.
        /// </summary>
        private BindingList<TreeOrderingPhysicianInfo> physicianRows;
        /// <summary>
        /// Set only by LockAddButton and never cleared here. SetActionButtonsEnabled ANDs it into
        /// ConfirmButton2's state.
        /// </summary>
        private bool addLocked;
        private Action<int> countChanged;
        private EventHandler refreshedHandler;
        private EventHandler<List<TreeTestInfo>> testsAdded;
        private EventHandler<List<TreeTestInfo>> testsRemoved;
        private EventHandler<List<TreeTestInfo>> ordersSubmitted;
        private EventHandler changed;
        private bool hasChanges;
        private int loadedCount;
        private int expectedCount;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton AddTestButton;
        private DevExpress.XtraEditors.SimpleButton ConfirmButton2;
        private DevExpress.XtraEditors.SimpleButton MoveUpButton;
        private DevExpress.XtraEditors.SimpleButton MoveDownButton;
        private DevExpress.XtraEditors.SimpleButton ShowAllButton;
        private DevExpress.XtraEditors.PanelControl TopPanel;
        private DevExpress.XtraEditors.SimpleButton SelectAllButton;
        private DevExpress.XtraEditors.SimpleButton ConfirmButton;
        private DevExpress.XtraEditors.SimpleButton ClearButton;
        private DevExpress.XtraEditors.SimpleButton HelpButton;
        private DevExpress.XtraTreeList.TreeList testTree;
        private DevExpress.XtraEditors.PanelControl LeftPanel;
        private DevExpress.XtraEditors.PanelControl RightPanel;
        private System.Windows.Forms.BindingSource testsSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn CodeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn OrderColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn PhysicianColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit PhysicianLookUp;
        private System.Windows.Forms.BindingSource physiciansSource;
        private DevExpress.XtraEditors.PanelControl FooterPanel;
        private DevExpress.XtraEditors.PanelControl ToolbarPanel;
        private DevExpress.XtraEditors.LabelControl HintLabel;
        private DevExpress.XtraEditors.SimpleButton AssignButton;
        private DevExpress.Utils.FlyoutPanel InfoFlyout;
        private DevExpress.Utils.FlyoutPanelControl InfoFlyoutControl;
        private DevExpress.XtraGrid.GridControl PhysicianGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView PhysicianGridView;
        private DevExpress.XtraGrid.Columns.GridColumn PhysicianNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn PhysicianIdColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ActionColumn;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviors;
        private DevExpress.XtraEditors.SimpleButton ExportButton;
        private DevExpress.XtraTreeList.Columns.TreeListColumn StatusColumn;
        private DevExpress.Utils.ToolTipController toolTips;
        private DevExpress.Utils.ToolTipController secondaryToolTips;
        private DevExpress.XtraTreeList.Columns.TreeListColumn CheckColumn;
        private DevExpress.XtraEditors.SimpleButton PrintButton;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DateColumn;
        private DevExpress.XtraEditors.SimpleButton RefreshButton;
        /// <summary>
        /// Images get indexes in the order the constructor adds them (test, panel, superPanel).
        /// Reordering those AddImage calls changes which image a given index selects.
        /// </summary>
        private readonly DevExpress.Utils.ImageCollection treeImages = new DevExpress.Utils.ImageCollection();
        private List<SpecimenTypeLine> checkedRecords = new List<SpecimenTypeLine>();
        private List<int> selectedIds = new List<int>();
        private bool autoSelect = true;

        /// <summary>
        ///     Costruttore del controllo
        /// </summary>
        public TestTreeControl()
        {
            // Must run first because it creates the designer controls used below (testTree,
            // PhysicianLookUp, PhysicianGrid, the tooltips). Touching them earlier would hit null
            // fields.
            InitializeComponent();
            treeImages.AddImage(Resources.test);
            treeImages.AddImage(Resources.panel);
            treeImages.AddImage(Resources.superPanel);
            testInfos = new BindingList<TreeTestInfo>();
            // Binding the list itself, rather than a copy, lets the Add, Remove and Clear calls in
            // the public methods show up in the tree directly.
            testTree.DataSource = testInfos;
            testTree.SelectImageList = treeImages;
            physicianRows = new BindingList<TreeOrderingPhysicianInfo>();
            // Both editors get the same list instance, so a physician added once appears in the
            // lookup and in the grid.
            this.PhysicianLookUp.DataSource = this.physicianRows;
            this.PhysicianGrid.DataSource = this.physicianRows;
            // Runs last because it also sets the initial disabled state of the buttons and
            // subscribes to SelectionChanged, which needs testTree to exist.
            InitializeToolTips();
            
        }

        private static readonly Color AccentColor = Color.FromArgb(51, 153, 255);
        private static readonly Color LightColor = Color.White;
        private static readonly Color HighlightColor = Color.Yellow;
        private static readonly Color DarkColor = Color.Black;


        /// <summary>
        /// Called only from the constructor. A second call would subscribe OnSelectionChanged again
        /// and run it twice per selection change.
        /// </summary>
        private void InitializeToolTips()
        {
            toolTips.SetToolTip(HelpButton, ResourceStrings.GetString2(374522));
            toolTips.SetToolTip(AddTestButton, ResourceStrings.GetString2(374557));
            toolTips.SetToolTip(ConfirmButton, ResourceStrings.GetString2(374596));
            toolTips.SetToolTip(AssignButton, ResourceStrings.GetString2(374649));
            toolTips.SetToolTip(ExportButton, ResourceStrings.GetString2(374734));
            toolTips.SetToolTip(MoveUpButton, ResourceStrings.GetString2(374801));
            toolTips.SetToolTip(MoveDownButton, ResourceStrings.GetString2(374836));
            toolTips.SetToolTip(PrintButton, ResourceStrings.GetString2(17771));
            toolTips.SetToolTip(SelectAllButton, ResourceStrings.GetString2(18252));
            toolTips.SetToolTip(ConfirmButton2, ResourceStrings.GetString2(374875));
            toolTips.SetToolTip(ShowAllButton, ResourceStrings.GetString2(374928));
            toolTips.SetToolTip(ClearButton, ResourceStrings.GetString2(374955));
            // The hint tooltip joins three resource strings on separate lines.
            toolTips.SetToolTip(HintLabel, ResourceStrings.GetString2(375002) + Environment.NewLine + ResourceStrings.GetString2(375033) + Environment.NewLine + ResourceStrings.GetString2(375050));
            // Nothing is selected yet, so the action buttons start disabled until the first
            // SelectionChanged.
            SetActionButtonsEnabled(false);
            testTree.SelectionChanged += new EventHandler(OnSelectionChanged);
        }

        /// <summary>
        /// Enables the action buttons when at least one node is selected and disables them
        /// otherwise. For example, selecting two nodes gives true, and clearing the selection gives
        /// false.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            var treelist = sender as TreeList;
            var selezionati = treelist.Selection.Count;
            if (selezionati > 0)
            {
                SetActionButtonsEnabled(true);
                return;
            }
            SetActionButtonsEnabled(false);
        }
        /// <summary>
        /// ConfirmButton2 uses !addLocked &amp; valore, so after LockAddButton it stays disabled
        /// even when valore is true (true &amp; false gives false). AddTestButton, ShowAllButton,
        /// SelectAllButton, the move buttons, PrintButton and HelpButton are not affected here.
        /// </summary>
        private void SetActionButtonsEnabled(Boolean valore)
        {
            AssignButton.Enabled= valore;
            ExportButton.Enabled = valore;
            ClearButton.Enabled = valore;
            ConfirmButton2.Enabled = !addLocked & valore;
            ConfirmButton.Enabled= valore;
            RefreshButton.Enabled = valore;
        }

        /// <summary>
        ///     Mostro o nascondo i pulsanti del controllo
        /// </summary>
        /// <value>valore booleano</value>
        public bool ButtonsVisible2
        {
            // Write-only and changes only Visible, never Enabled. A button shown again keeps
            // whatever enabled state SetActionButtonsEnabled last gave it.
            set
            {
                AssignButton.Visible = value;
                ExportButton.Visible = value;
                ShowAllButton.Visible = value;
                ConfirmButton2.Visible = value;
                ConfirmButton.Visible = value;
                ClearButton.Visible = value;
                SelectAllButton.Visible = value;
                RefreshButton.Visible = value;
            }
        }



        /// <summary>
        ///     Imposto lo stile del checkbox
        /// </summary>
        /// <value>DefaultNodeCheckBoxStyle</value>
        public DefaultNodeCheckBoxStyle CheckBoxStyle
        {
            set => testTree.OptionsView.CheckBoxStyle = value;
        }

        /// <summary>
        ///     Imposto la possibilità di mostrare la colonna indicatore dei nodi 
        /// </summary>
        /// <value>valore booleano</value>
        public bool ShowIndicator
        {
            set => testTree.OptionsView.ShowIndicator = value;
        }

        /// <summary>
        ///     Restituisco la lista di ID degli esami inseriti nella collezione del controllo
        /// </summary>
        /// <value>List<int></value>
        public List<int> TestIds
        {
            // Projects the Id of every entry in list order into a new List on each call. Changing
            // the result does not change the control.
            get
            {
                var a = testInfos;
                if (a != null)
                {
                    return (from b in a
                            select b.Id).ToList();
                }
                return null;

            }
        }

        /// <summary>
        ///     Verifico se nella collezione di esami sono stati aggiunti nodi
        /// </summary>
        /// <value>valore booleano</value>
        public bool HasNodes
        {
            // TreeList.Nodes holds only root nodes, so child nodes alone are not counted.
            get => testTree.Nodes.Count > 0;
        }

        /// <summary>
        ///     Restituisco la lista degli esami indicati nel controllo
        /// </summary>
        /// <value>BindingList<TreeTestInfo></value>
        public BindingList<TreeTestInfo> Tests
        {
            // Returns the live bound list. Changes made through it update the tree but skip the
            // reset steps, UpdateSummaryText and the notification calls that the public methods
            // perform.
            get => testInfos;
        }
        /// <summary>
        /// Only active tests are returned.
        /// </summary>
        public List<int> ActiveTestIds
        {
            get
            {
                var a = testInfos;
                if (a == null)
                {
                    return null;
                }
                // Keeps only entries with TestActive set. For example, ids 1, 2 and 3 with test 2
                // inactive give [1, 3].
                return a.Where(x => x.TestActive).Select(x => x.Id).ToList();

            }
        }
        public bool ShowCheckBoxes
        {
            get => testTree.OptionsView.ShowCheckBoxes;
            set => testTree.OptionsView.ShowCheckBoxes = value;
        }

        /// <summary>
        /// Espando la treelist completamente
        /// </summary>
        public void ExpandAllNodes()
        {
            testTree.ExpandAll();
        }

        /// <summary>
        /// Abilito il pulsante per mostrare tutti gli elementi
        /// </summary>
        public void EnableShowAll()
        {
            // SetActionButtonsEnabled never touches ShowAllButton, so once enabled here it stays
            // enabled through selection changes.
            ShowAllButton.Enabled = true;
        }
        public void LockAddButton()
        {
            // Setting the flag as well as disabling the button stops OnSelectionChanged from
            // enabling it again later.
            addLocked = true;
            ConfirmButton2.Enabled = false;
        }
        /// <summary>
        ///     Aggiungo nella collezione e nel controllo gli esami passati in input. 
        ///     Gli esami già presenti vengono segnati come già inseriti e resi visibili
        /// </summary>
        /// <param name="TestsTree">IEnumerable<TreeTestInfo></param>
        public void AddOrUpdateTests(IEnumerable<TreeTestInfo> TestsTree)
        {
            
            UncheckAllNodes();
            ResetInsertedFlags();
            CollapseTree();
            List<TreeTestInfo> treeTestInfo;
            treeTestInfo = new List<TreeTestInfo>();
            foreach (var item in TestsTree)
            {
                var x = item;
                // SingleOrDefault throws InvalidOperationException if testInfos already holds two
                // entries with this Id, which can happen if duplicates were added through the
                // Tests property.
                var existingElement = this.testInfos.SingleOrDefault(a => a.Id == x.Id);
                if (existingElement != null)
                {
                    // For a test already present, the existing row is flagged and passed to
                    // RevealTestNode. The incoming object is neither added nor reported.
                    existingElement.IsAlreadyInserted = true;
                    RevealTestNode(existingElement);

                }
                else
                {
                    // A physician is assigned automatically only when exactly one exists. With
                    // zero, or with two or more, the test keeps the TreeOrderingPhysicianInfo it
                    // arrived with.
                    if (physicianRows.Count == 1)
                    {
                        TreeOrderingPhysicianInfo a = physicianRows.First();
                        x.TreeOrderingPhysicianInfo = a;
                    }
                    // The caller's own instance becomes the row. If the input repeats an id, for
                    // example [5, 5] with 5 absent, the first item is added and the second takes
                    // the already-inserted branch.
                    this.testInfos.Add(x);
                    treeTestInfo.Add(x);
                    // The summary is refreshed once per added test, not once per call.
                    UpdateSummaryText();
              
                }
            }
            // Called even when the list is empty, for example when every input test was already
            // present.
            OnTestsSelected(treeTestInfo);
        }

        /// <summary>
        /// Aggiungo solo gli esami passati in input non ancora presenti nel controllo
        /// </summary>
        /// <param name="TestsTree">IEnumerable<TreeTestInfo></param>
        public void AddMissingTests(IEnumerable<TreeTestInfo> TestsTree)
        {

            // Unlike AddOrUpdateTests, tests already present are skipped silently, with no
            // IsAlreadyInserted flag, no RevealTestNode call and no automatic physician
            // assignment.
            UncheckAllNodes();
            ResetInsertedFlags();
            CollapseTree();
            List<TreeTestInfo> treeTestInfo;

            treeTestInfo = new List<TreeTestInfo>();
            foreach (var item in TestsTree)
            {
                var x = item;
                var existingElement = this.testInfos.SingleOrDefault(a => a.Id == x.Id);
                if (existingElement == null)
                {
                   
                    this.testInfos.Add(x);
                    treeTestInfo.Add(x);
                    UpdateSummaryText();
                }
            }
             // Reports only the tests actually added, which may be an empty list.
             OnTestsSelected(treeTestInfo);
        }

        /// <summary>
        /// Rimuovo tutti i valori nel controllo della collezione passata in input
        /// </summary>
        /// <param name="TestsTree">List<TreeTestInfo></param>
        public void RemoveTests(List<TreeTestInfo> TestsTree)
        {
            UncheckAllNodes();
            ResetInsertedFlags();
            CollapseTree();
            List<TreeTestInfo> treeTestInfo;

            treeTestInfo = new List<TreeTestInfo>();
            foreach (var item in TestsTree)
            {
                var x = item;
                // Matching is by Id only. The control's own instance is removed, while the
                // caller's object x is what goes into the reported list.
                var existingElement = this.testInfos.Where(a => a.Id == x.Id).SingleOrDefault();
                if (existingElement != null)
                {
                   
                    treeTestInfo.Add(x);

                    this.testInfos.Remove(existingElement);
                    UpdateSummaryText();
                }
            }
            // Called even if none of the given tests were present, in which case it receives an
            // empty list.
            OnTestsRemoved(treeTestInfo);

        }

        /// <summary>
        /// Svuoto la treelist e la ripopolo con gli esami passati in input
        /// </summary>
        /// <param name="TestsTree">IEnumerable<TreeTestInfo></param>
        public void ReplaceTests(IEnumerable<TreeTestInfo> TestsTree)
        {
            UncheckAllNodes();
            ResetInsertedFlags();
            CollapseTree();
            // The list is cleared first, so the duplicate check below only removes repeats within
            // the input. For example, [7, 8, 7] gives rows 7 and 8.
            this.testInfos.Clear();
            foreach (var item in TestsTree)
            {
                var x = item;
                var existingItem = this.testInfos.SingleOrDefault(a => a.Id == x.Id);
                if (existingItem == null)
                {
                    this.testInfos.Add(x);
                    
                }
            }
            // The summary is updated once after the loop. This path raises neither notification
            // call and assigns no physician.
            UpdateSummaryText();
        }


        /// <summary>
        /// Ottengo l'elenco degli ordinanti del controllo
        /// </summary>
        /// <returns>IEnumerable<TreeOrderingPhysicianInfo></returns>
        public IEnumerable<TreeOrderingPhysicianInfo> GetPhysicians ()
        {
            // Returns the same instance bound to the lookup and the grid, not a snapshot.
            return this.physicianRows;
        }
    }
}
