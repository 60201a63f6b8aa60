/*
 * Shows a summary dialog for a dictionary of per-key merge outcomes. The constructor stores the
 * dictionary and a target form type, wires the buttons and adds one headerless column, then
 * BuildTree counts each outcome and appends root nodes for successes and overwrites, plus a
 * "Conflicts" root with children for Equals, Contains and Contained. Entries that are neither
 * Success nor Overwritten are copied into a second dictionary. The details button passes that
 * dictionary to an instance of the target type, created by reflection and shown modally. The
 * button starts hidden and is shown only when at least one conflict count is positive.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Forms.Billing.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Form that is used to displaying summary info from billing params mergers.
    /// </summary>
    internal class CopierResultsForm : ScannerForm
    {
        /// <summary>
        /// Instance of target form type
        /// </summary>
        private Type targetForm = null;

        /// <summary>
        /// Design items
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList treeListOfConfilcts;
        private DevExpress.XtraEditors.SimpleButton buttonClose;
        private DevExpress.XtraEditors.SimpleButton buttonDevlopperDetails;
        private string detailsColumnName = "";
        /// <summary>
        /// Holds every outcome passed to the constructor; it is read only by BuildTree.
        /// </summary>
        private Dictionary<int, SummaryResult> _conflctsDictionary = new Dictionary<int, SummaryResult>();
        /// <summary>
        /// Filled by BuildTree with the non-Success, non-Overwritten entries and handed to the
        /// details form.
        /// </summary>
        private Dictionary<int, SummaryResult> _conflctsDictionaryToDisplay = new Dictionary<int, SummaryResult>();

        /// <summary>
        /// The order matters: InitializeComponent creates the controls that
        /// InitializeBasicParameters wires, and the column must exist before BuildTree appends
        /// nodes whose values fill it.
        /// </summary>
        public CopierResultsForm(Dictionary<int, SummaryResult> _conflctsDictionary, Type _targetForm)
        {
            InitializeComponent();
            this._conflctsDictionary = _conflctsDictionary;
            targetForm = _targetForm;
            InitializeBasicParameters();
            BuildTree();
            // Forces the tree list to finish initializing so that ExpandAll can open the nodes
            // just appended, making the conflict children visible at once.
            treeListOfConfilcts.ForceInitialize();
            treeListOfConfilcts.ExpandAll();
        }

        /// <summary>
        /// Method that creates basic params.
        /// </summary>
        private void InitializeBasicParameters()
        {
            buttonClose.Click += ButtonClose_Click;
            buttonDevlopperDetails.Click += ButtonDevlopperDetails_Click;
            // This is the only column; each appended node's single text value goes into it, and
            // SetTreeListView hides its header.
            TreeListColumn detailsColumn = treeListOfConfilcts.Columns.AddVisible(detailsColumnName);
            SetTreeListView();
            // Hidden by default; BuildTree shows it only when there is at least one conflict.
            buttonDevlopperDetails.Visible = false;
        }

        /// <summary>
        /// Set  basic treelist look        
        /// </summary>
        private void SetTreeListView()
        {
            treeListOfConfilcts.OptionsView.ShowColumns = false;
            treeListOfConfilcts.OptionsView.ShowHorzLines = false;
            treeListOfConfilcts.OptionsView.ShowVertLines = false;
            treeListOfConfilcts.TreeLineStyle = LineStyle.Percent50;
        }

        /// <summary>
        /// Method that build final result tree
        /// </summary>
        private void BuildTree()
        {
            int successCount = 0;
            int overwrittenCount = 0;
            int equalCount = 0;
            int containCount = 0;
            int containedCount = 0;
            foreach (KeyValuePair<int, SummaryResult> item in _conflctsDictionary)
            {
                // Example: {1: Success, 2: Equals, 3: None} puts keys 2 and 3 into the display
                // dictionary. The switch then counts one success and one equal, so None is passed
                // to the details form but appears in no node.
                if (item.Value != SummaryResult.Success && item.Value != SummaryResult.Overwritten)
                {
                    // Keys come from a dictionary, so they are unique, and BuildTree runs once per
                    // form, so this Add never meets a duplicate.
                    _conflctsDictionaryToDisplay.Add(item.Key, item.Value);
                }

                switch (item.Value)
                {
                    case SummaryResult.Success:
                        successCount++;
                        break;
                    case SummaryResult.Overwritten:
                        overwrittenCount++;
                        break;
                    case SummaryResult.Equals:
                        equalCount++;
                        break;
                    case SummaryResult.Contains:
                        containCount++;
                        break;
                    case SummaryResult.Contained:
                        containedCount++;
                        break;
                }
            }

            if (successCount > 0)
            {
                TreeListNode _success = treeListOfConfilcts.AppendNode(new object[] { "Successfully joined: " + successCount }, null);
            }

            if (overwrittenCount > 0)
            {
                TreeListNode _overwritten = treeListOfConfilcts.AppendNode(new object[] { "Overwritten: " + overwrittenCount }, null);
            }

            // Example: equal=2, contain=0, contained=1 gives a "Conflicts:" root with the children
            // "Equals: 2" and "Contained: 1"; if all three counts are zero, no root is added.
            if (equalCount > 0 || containCount > 0 || containedCount > 0)
            {
                buttonDevlopperDetails.Visible = true;

                TreeListNode _conflictedRoot = treeListOfConfilcts.AppendNode(new object[] { "Conflicts: " }, null);
                
                if (equalCount > 0)
                {
                    TreeListNode _conflicted = treeListOfConfilcts.AppendNode(new object[] { "Equals: " + equalCount }, _conflictedRoot);
                }

                if (containCount > 0)
                {
                    TreeListNode _conflicted = treeListOfConfilcts.AppendNode(new object[] { "Containing: " + containCount }, _conflictedRoot);
                }

                if (containedCount > 0)
                {
                    TreeListNode _conflicted = treeListOfConfilcts.AppendNode(new object[] { "Contained: " + containedCount }, _conflictedRoot);
                }
            }
        }

        /// <summary>
        /// Method that handles Cancel button event
        /// </summary>
        /// <param name="sender">data pass by form</param>
        /// <param name="e">control event params</param>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Method that handles developper details event
        /// </summary>
        /// <param name="sender">data pass by form</param>
        /// <param name="e">control event params</param>
        private void ButtonDevlopperDetails_Click(object sender, EventArgs e)
        {
            // Without a target type the button does nothing.
            if (targetForm == null)
            {
                return;
            }

            // Locks this form behind a wait splash while the target form is being constructed.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "...", false, false, ParentFormState.Locked);

            // The target type needs a constructor that takes the display dictionary and must be a
            // GridForm, or the creation or the cast throws; the using disposes the form after its
            // dialog closes.
            using (GridForm _form = (GridForm)Activator.CreateInstance(targetForm, new object[] { _conflctsDictionaryToDisplay}))
            {
                // The splash is closed before the dialog opens so that it does not cover it.
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(_form, this);
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; the base class is always
            // called.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            treeListOfConfilcts = new DevExpress.XtraTreeList.TreeList();
            buttonClose = new DevExpress.XtraEditors.SimpleButton();
            buttonDevlopperDetails = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)treeListOfConfilcts).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(642, 4);
            // 
            // treeListOfConfilcts
            // 
            treeListOfConfilcts.Location = new Point(0, 12);
            treeListOfConfilcts.Name = "treeListOfConfilcts";
            treeListOfConfilcts.OptionsBehavior.Editable = false;
            treeListOfConfilcts.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeListOfConfilcts.OptionsSelection.EnableAppearanceFocusedRow = false;
            treeListOfConfilcts.OptionsSelection.KeepSelectedOnClick = false;
            treeListOfConfilcts.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            treeListOfConfilcts.OptionsView.ShowIndicator = false;
            treeListOfConfilcts.Size = new Size(642, 138);
            treeListOfConfilcts.TabIndex = 1;
            // 
            // buttonClose
            // 
            buttonClose.Location = new Point(567, 156);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(75, 23);
            buttonClose.TabIndex = 1;
            buttonClose.Text = "Close";
            // 
            // buttonDevlopperDetails
            // 
            buttonDevlopperDetails.Location = new Point(486, 156);
            buttonDevlopperDetails.Name = "buttonDevlopperDetails";
            buttonDevlopperDetails.Size = new Size(75, 23);
            buttonDevlopperDetails.TabIndex = 0;
            buttonDevlopperDetails.Text = "Developer Details";
            // 
            // FormMergingMessage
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
            ClientSize = new Size(642, 181);
            Controls.Add(buttonDevlopperDetails);
            Controls.Add(buttonClose);
            Controls.Add(treeListOfConfilcts);
            MaximumSize = new Size(676, 243);
            MinimumSize = new Size(676, 243);
            Name = "FormMergingMessage";
            Text = "";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(treeListOfConfilcts, 0);
            Controls.SetChildIndex(buttonClose, 0);
            Controls.SetChildIndex(buttonDevlopperDetails, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)treeListOfConfilcts).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
