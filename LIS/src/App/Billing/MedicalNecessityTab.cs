/*
 * A WinForms tab that holds medical-necessity notes in a plain comment panel under a labelled
 * status box. Callers pass a TabMedicalNecessityInfo to StartEditing or StartViewing, which record
 * the mode and a tab index. Submit copies the stored notes into the panel and marks the tab
 * submitted. BuildMedicalNecessityInfo reads the panel back into a new object, and ClearState
 * empties everything again.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;

namespace App.Billing
{
    internal class MedicalNecessityTab : LIS.Express.Controls.ExpressControlBase
    {
        /// <summary>
        /// Each mode method sets this and _bTabTestUpload together, so they always hold opposite
        /// values; true means editing mode.
        /// </summary>
        private bool _bTabTestTemplate;
        private bool _bTabTestUpload;
        /// <summary>
        /// Gets the tab index in editing mode and 0 in viewing mode, while
        /// _nProfileDefinitionStepIndex0 gets the reverse; StartViewing(3, info) leaves 0 here and
        /// 3 there.
        /// </summary>
        private int _nProfileDefinitionStepIndex;
        private int _nProfileDefinitionStepIndex0;
        /// <summary>
        /// Set by Submit and cleared only by ClearState, so IsSubmitted stays true across later
        /// mode changes.
        /// </summary>
        private bool is_NewItemAdded;
        private TabMedicalNecessityInfo _testsInfo;
        private IContainer components = null;
        private LabeledStatusBox _layoutControl;
        private ExpressPlainCommentPanel _commentsPanel;
        private PanelControl topPanel;
        private PanelControl _dlgButtonsPanel;
        public MedicalNecessityTab()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Loads the notes of the current info into the comments panel.
        /// </summary>
        private void GenerateTestData()
        {
            // Returns early when no info is set, for example after ClearState, which leaves the
            // panel text unchanged.
            if (_testsInfo == null) return;
            _commentsPanel.PlainText = _testsInfo.MedicalNecessityNotes;
        }
        private void SetTestData(bool initialize, int TabControlTabIndex, TabMedicalNecessityInfo MedicalNecTestsInfo)
        {
            _testsInfo = MedicalNecTestsInfo;
            _bTabTestTemplate = initialize;
            _bTabTestUpload = !initialize;
            _nProfileDefinitionStepIndex = initialize ? TabControlTabIndex : 0;
            _nProfileDefinitionStepIndex0 = initialize ? 0 : TabControlTabIndex;
        }
        /// <summary>
        /// Returns the notes entered on this tab.
        /// </summary>
        public TabMedicalNecessityInfo BuildMedicalNecessityInfo()
        {
            // Builds a new object from the panel's current text on every call and leaves the
            // stored info unchanged.
            return new TabMedicalNecessityInfo { MedicalNecessityNotes = _commentsPanel.PlainText };
        }
        public MedicalNecessityTab StartEditing(int TabControlTabIndex, TabMedicalNecessityInfo MedicalNecTestsInfo)
        {
            SetTestData(true, TabControlTabIndex, MedicalNecTestsInfo);
            return this;
        }
        public MedicalNecessityTab StartViewing(int TabControlTabIndex, TabMedicalNecessityInfo MedicalNecTestsInfo)
        {
            SetTestData(false, TabControlTabIndex, MedicalNecTestsInfo);
            return this;
        }
        public void ClearState()
        {
            this._testsInfo = null;
            _nProfileDefinitionStepIndex0 = _nProfileDefinitionStepIndex = 0;
            _commentsPanel.Clear();
            is_NewItemAdded = false;
        }
        /// <summary>
        /// Changes only the mode flags and keeps the stored info and tab indices as they were.
        /// </summary>
        public MedicalNecessityTab EnableEditing()
        {
            _bTabTestTemplate = true;
            _bTabTestUpload = false;
            return this;
        }
        public MedicalNecessityTab EnableReadOnly()
        {
            _bTabTestTemplate = false;
            _bTabTestUpload = true;
            return this;
        }
        public void Submit()
        {
            // Runs before the flag is set, so the panel already shows the stored notes when
            // IsSubmitted first returns true.
            GenerateTestData();
            is_NewItemAdded = true;
        }
        public bool IsSubmitted()
        {
            return is_NewItemAdded;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._layoutControl = new LabeledStatusBox();
            this._commentsPanel = new LIS.Express.Controls.ExpressPlainCommentPanel();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this._dlgButtonsPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dlgButtonsPanel)).BeginInit();
            this._dlgButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _layoutControl
            // 
            this._layoutControl.LabelText = ResourceStrings.GetString2(382906);
            this._layoutControl.Location = new System.Drawing.Point(20, 6);
            this._layoutControl.Name = "_layoutControl";
            this._layoutControl.BadgeVisible = false;
            this._layoutControl.ShowLabelToolTips = true;
            this._layoutControl.Size = new System.Drawing.Size(124, 17);
            this._layoutControl.TabIndex = 2;
            this._layoutControl.TabStop = false;
            this._layoutControl.LabelToolTip = "";
            this._layoutControl.LabelUseMnemonic = false;
            // 
            // _commentsPanel
            // 
            this._commentsPanel.CommentsText = "";
            this._commentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentsPanel.IgnoredOnSearch = false;
            this._commentsPanel.Location = new System.Drawing.Point(20, 5);
            this._commentsPanel.Name = "_commentsPanel";
            this._commentsPanel.PlainText = "";
            this._commentsPanel.Size = new System.Drawing.Size(946, 333);
            this._commentsPanel.TabIndex = 13;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this._commentsPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 29);
            this.topPanel.Name = "_compsPanel";
            this.topPanel.Padding = new System.Windows.Forms.Padding(20, 5, 20, 20);
            this.topPanel.Size = new System.Drawing.Size(986, 358);
            this.topPanel.TabIndex = 14;
            // 
            // _dlgButtonsPanel
            // 
            this._dlgButtonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._dlgButtonsPanel.Controls.Add(this._layoutControl);
            this._dlgButtonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._dlgButtonsPanel.Location = new System.Drawing.Point(0, 0);
            this._dlgButtonsPanel.Name = "_dlgButtonsPanel";
            this._dlgButtonsPanel.Size = new System.Drawing.Size(986, 29);
            this._dlgButtonsPanel.TabIndex = 15;
            // 
            // MedicalNecessityTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this._dlgButtonsPanel);
            this.Name = "ExpressOrderMedicalNecessity";
            this.Size = new System.Drawing.Size(986, 387);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dlgButtonsPanel)).EndInit();
            this._dlgButtonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
