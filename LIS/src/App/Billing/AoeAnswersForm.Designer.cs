using System.Linq;

namespace App.Billing
{
    internal class AoeAnswersForm : ScannerForm
    {

        protected const string ActiveGridName = "barButtonEditTestQuestiontGrid";

        protected const string InactiveGridName = "barButtonEditTestTypeQuestiontGrid";

        private GridEditor2<ReferenceLabQuestion> testAnswersEditor;
        private GridEditor2<ReferenceLabQuestion> designAnswersEditor;
        private System.ComponentModel.BindingList<ReferenceLabQuestion>
            testAnswers;

        private System.ComponentModel.BindingList<ReferenceLabQuestion> designAnswers;
        private GridSource gridSource;
        private int entityId;
        private IAoeAnswerService answerService;
        private System.ComponentModel.IContainer components;

        private AoeAnswersForm()
        {
            InitializeComponent();
            ConfigureControls();
            ConfigureTestAnswersGrid();
            ConfigureDesignAnswersGrid();
        }

        public static async System.Threading.Tasks.Task<AoeAnswersForm> CreateAsync(int orderId) 
        {
            var newOrderTestAoeForm = new AoeAnswersForm();
            newOrderTestAoeForm.gridSource = GridSource.Active;
            newOrderTestAoeForm.entityId = orderId;
            newOrderTestAoeForm.answerService = new OrderAoeAnswerGateway();

            await newOrderTestAoeForm.LoadTestAnswersAsync();

            await newOrderTestAoeForm.LoadDesignAnswersAsync();
            newOrderTestAoeForm.ArrangeTabs();

            return newOrderTestAoeForm;
        }

        public static async System.Threading.Tasks.Task<AoeAnswersForm> CreateWithIdAsync(int requisitionId) 
        {
            var newOrderTestAoeForm = new AoeAnswersForm();
            newOrderTestAoeForm.gridSource = GridSource.Inactive;
            newOrderTestAoeForm.entityId = requisitionId;
            newOrderTestAoeForm.answerService = new RequisitionAoeAnswerGateway();

            await newOrderTestAoeForm.LoadTestAnswersAsync();

            await newOrderTestAoeForm.LoadDesignAnswersAsync();
            newOrderTestAoeForm.ArrangeTabs();

            return newOrderTestAoeForm;
        }

        private void ConfigureControls()
        {
            testAnswersGrid.ShowRowIndicator = false;
            testAnswersGrid.HeaderPanelVisible = true;
            testAnswersGrid.TertiaryButtonVisible = true;
            testAnswersGrid.SecondaryButtonVisible = true;
            testAnswersGrid.IsInitialized = true;

            designAnswersGrid.ShowRowIndicator = false;
            designAnswersGrid.HeaderPanelVisible = true;
            designAnswersGrid.TertiaryButtonVisible = true;
            designAnswersGrid.SecondaryButtonVisible = true;
            designAnswersGrid.IsInitialized = true;

            testAnswerControl.AnswerSaved += OnTestAnswerSaved;
            designAnswerControl.AnswerSaved += OnDesignAnswerSaved;
        }

        private void ConfigureTestAnswersGrid()
        {
            testAnswers = new System.ComponentModel.BindingList<ReferenceLabQuestion>();

            testAnswersEditor =
                testAnswersGrid
                    .CreateEngine<ReferenceLabQuestion>(
                        editor => 
                            editor
                                .WithDataSource(testAnswers)
                                .AddColumn(x => x.Id, column => column.WithCaption(AoeCaptions.Id).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending))
                                .AddColumn(x => x.TestType, column => column.WithCaption(AoeCaptions.TestType).WithWidth(100), null, testType => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(testType, true))
                                .AddColumn(x => x.QuestionCode, column => column.WithCaption(AoeCaptions.QuestionCode).WithWidth(80))
                                .AddColumn(x => x.RequiredFormatted, column => column.WithCaption(AoeCaptions.Required).WithWidth(50))
                                .AddColumn(x => x.QuestionText, column => column.WithCaption(AoeCaptions.QuestionText).WithWidth(250))
                                .AddColumn(x => x.AnswerText, column => column.WithCaption(AoeCaptions.AnswerText))
                                .AddColumn(x => x.Comments, column => column.WithCaption(AoeCaptions.Comments))
                                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem {Name = "barButtonItemEditQuestioGrid", Caption = AoeCaptions.EditSelected, Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = OnEditTestAnswersClick})
                )
                .SetAfterLoadHandler(OnGridLoaded)
                .WithEditable(false)
                .AddRowStyleHandler(OnAnswerRowStyle);
            testAnswersGrid.SetExportOptions(
                true,
                new[] { "barButtonItemEditQuestioGrid" });
            testAnswersGrid.ExportRequested += OnTestAnswersSelected;
        }

        private void OnAnswerRowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView gridView))
                return;
            if (e.RowHandle < 0)
                return;

            var aoeTest = (ReferenceLabQuestion)gridView.GetRow(e.RowHandle);

            if (gridView.IsRowSelected(e.RowHandle))
            {
                var parentRowHandle = gridView.GetParentRowHandle(e.RowHandle);
                var appearance = e.Appearance;
                if (!gridView.IsGroupRow(e.RowHandle) && gridView.IsGroupRow(parentRowHandle)
                    && gridView.IsRowSelected(parentRowHandle)
                    )
                    appearance.BackColor = System.Drawing.Color.LightSkyBlue;
                else
                    appearance.BackColor = System.Drawing.Color.FromArgb(1, 129, 196);

                e.Appearance.ForeColor = System.Drawing.Color.White;
                e.HighPriority = true;

                return;
            }

            if (!gridView.IsDataRow(e.RowHandle))
                return;

            if (!aoeTest.HasAnswer && aoeTest.Required)
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(150, System.Drawing.Color.Red);

                e.Appearance.ForeColor = System.Drawing.Color.White;
            }
            else if (!aoeTest.HasAnswer)
            {
                if (!aoeTest.Required)
                {
                    e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    e.Appearance.ForeColor = System.Drawing.Color.Black;
                }
            }

            e.HighPriority = true;
        }

        private void ConfigureDesignAnswersGrid()
        {
            designAnswers = new System.ComponentModel.BindingList<ReferenceLabQuestion>();
            designAnswersEditor =
                designAnswersGrid
                    .CreateEngine<ReferenceLabQuestion>(
                        editor => 
                            editor
                                .WithDataSource(designAnswers)
                                .AddColumn(x => x.Id, column => column.WithCaption(AoeCaptions.Id).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending))
                                .AddColumn(x => x.TestName, column => column.WithCaption(AoeCaptions.TestName).WithWidth(150))
                                .AddColumn(x => x.QuestionCode, column => column.WithCaption(AoeCaptions.QuestionCode).WithWidth(80))
                                .AddColumn(x => x.RequiredFormatted, column => column.WithCaption(AoeCaptions.Required).WithWidth(70))
                                .AddColumn(x => x.QuestionText, column => column.WithCaption(AoeCaptions.QuestionText).WithWidth(250))
                                .AddColumn(x => x.AnswerText, column => column.WithCaption(AoeCaptions.AnswerText))
                                .AddColumn(x => x.Comments, column => column.WithCaption(AoeCaptions.Comments))
                                .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem {Name = "barButtonItemEditDesignGrid", Caption = AoeCaptions.EditSelected, Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = OnEditDesignAnswersClick})
                )
                .SetAfterLoadHandler(OnGridLoaded)
                .WithEditable(false)
                .AddRowStyleHandler(OnAnswerRowStyle);
            designAnswersGrid.SetExportOptions(
                true,
                new[] { "barButtonItemEditDesignGrid" });
            designAnswersGrid.ExportRequested += OnDesignAnswersSelected;
        }

        private void OnEditDesignAnswersClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedTests = designAnswersGrid
                .GetSelectedRowObjects<ReferenceLabQuestion>().ToList();

            EditQuestions(selectedTests);
        }

        private void OnEditTestAnswersClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedTests = testAnswersGrid
                .GetSelectedRowObjects<ReferenceLabQuestion>().ToList();

            EditQuestions(selectedTests);
        }

        private void OnTestAnswerSaved(object sender, System.EventArgs e)
        {
            RefreshFocusedTestAnswer();
        }

        private void OnDesignAnswerSaved(object sender, System.EventArgs e)
        {
            var aoeTest = designAnswerControl.Question;
            ApplyAnswerToSimilarTests(aoeTest);
        }

        private void OnTestAnswersSelected(object sender, SelectedRowsEventArgs args)
        {

            var selectedAoeTests = testAnswersGrid
                    .GetSelectedRowObjects<ReferenceLabQuestion>()
                    .ToList();

            testAnswerControl.Question = selectedAoeTests.Count == 1 ? selectedAoeTests[0] : null;
        }

        private void OnDesignAnswersSelected(object sender, SelectedRowsEventArgs args)
        {
            var selectedAoeTests = designAnswersGrid
                .GetSelectedRowObjects<ReferenceLabQuestion>().ToList();

            if (selectedAoeTests.Count != 1)
            {
                designAnswerControl.Question = null;
                return;
            }

            var selectedAoeTest = selectedAoeTests[0];

            var questionName = selectedAoeTest.TestName;

            var type = selectedAoeTest.AnswerType;

            var sameQuestions = designAnswers.Where(x => x.TestName != questionName && x.AnswerType == type).Select(x => x.TestName).Distinct().ToList();

            var questionsApply = string.Join(",", sameQuestions);

            selectedAoeTest.ApplyToSource = questionsApply;

            designAnswerControl.Question = selectedAoeTest;

        }

        private async void OnSaveClick(object sender, System.EventArgs e)
        {
            if (!this.HasChanges)
                return;

            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.WaintingMessage_ForCM, LIS.Properties.Resources.SavingChanges, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

            try
            {
                await this.SaveChangesAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            this.Close();
        }

        /// <inheritdoc />
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this.HasChanges)
            {
                var dr = MessageDialogs.ShowMessage(() => LIS.Properties.Resources.UnsavedChangedCloseConfirmation, ReviewStage.Approved,
                    System.Windows.Forms.MessageBoxButtons.YesNo, "", this);

                if (dr == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            base.OnClosing(e);
        }

        private async void OnCancelClick(object sender,
            System.EventArgs e)
        {
            await this.CloseAsync();
        }

        private async System.Threading.Tasks.Task CloseAsync()
        {
            if (this.HasChanges)
            {
                var dr = MessageDialogs.ShowMessage(() => LIS.Properties.Resources.UnSavedChangesAlert, ReviewStage.Approved,
                    System.Windows.Forms.MessageBoxButtons.YesNo, "", this);

                if (dr == System.Windows.Forms.DialogResult.Cancel)
                    return;

                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.WaintingMessage_ForCM, LIS.Properties.Resources.SavingChanges, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                    try
                    {
                        await this.SaveChangesAsync();
                    }
                    finally
                    {
                        SplashHelper.CloseSplash(true);
                    }
                }
            }

            this.Close();
        }

        private void ArrangeTabs()
        {
            var existsChange =
                (testAnswers != null && testAnswers.Count > 0);

            var existsChange2 = (designAnswers != null && designAnswers.Count > 0);

            if (existsChange == existsChange2)
                return;

            var page = existsChange ? testTabPage : designTabPage;

            var pages = tabControl.TabPages;

            if (pages.IndexOf(page) != 0)
            {
                pages.Remove(page);
                pages.Insert(0, page);
                tabControl.SelectedTabPage = page;
            }
        }

        private void EditQuestions(System.Collections.Generic.List<ReferenceLabQuestion> questions)
        {
            var testsId = questions.Select(x => x.QuestionId).ToList();

            if (!testsId.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.WaintingMessage_ForCM, LIS.Properties.Resources.LoagindAoeTypes_, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

            using var editOrderTestAoeForm =
                new QuestionEditForm();

            SplashHelper.CloseSplash(true);

            if(testsId.Count() > 1)
                editOrderTestAoeForm.DialogHost.ApplyFilter(testsId);
            else
                editOrderTestAoeForm.DialogHost.SelectPage(testsId.FirstOrDefault());

            WinFormsHelpers.ShowDialogTracked(editOrderTestAoeForm, this);
        }

        private async void OnGridLoaded()
        {
            await this.ReloadAsync();
        }

        private async System.Threading.Tasks.Task ReloadAsync()
        {
            if (answerService == null || entityId <= 0)
            {

                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.WaintingMessage_ForCM, LIS.Properties.Resources.InitialLoadingForm, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

            try
            {
                await this.LoadTestAnswersAsync();
                await this.LoadDesignAnswersAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

        }

        private async System.Threading.Tasks.Task LoadTestAnswersAsync()
        {
            var answers = await answerService.LoadAnswersAsync(entityId);
            var questions = LIS.Automapper.LISMapper.Instance.Mapper.Map<System.Collections.Generic.List<ReferenceLabQuestion>>(answers);
            FillTestAnswers(questions);
        }

        private async System.Threading.Tasks.Task LoadDesignAnswersAsync()
        {
            var answers = await answerService.RefreshAnswersAsync(entityId);
            var questions = LIS.Automapper.LISMapper.Instance.Mapper.Map<System.Collections.Generic.List<ReferenceLabQuestion>>(answers);
            FillDesignAnswers(questions);
        }

        private void FillTestAnswers(System.Collections.Generic.List<ReferenceLabQuestion> questions)
        {
            testAnswersGrid.BeginUpdate2();
            testAnswers.Clear();
            foreach (var question in questions)
            {
                question.CommitAnswerTextSource();
                testAnswers.Add(question);
            }
            testAnswersGrid.EndUpdate3();
        }

        private void FillDesignAnswers(System.Collections.Generic.List<ReferenceLabQuestion> questions)
        {
            designAnswersGrid.BeginUpdate2();
            designAnswers.Clear();
            foreach (var question in questions)
            {
                question.CommitAnswerTextSource();
                designAnswers.Add(question);
            }
            designAnswersGrid.EndUpdate3();
        }

        private void RefreshFocusedTestAnswer()
        {
            var gridView = testAnswersEditor.GetGridView();
            gridView.RefreshRow(gridView.FocusedRowHandle);
        }

        private void ApplyAnswerToSimilarTests(ReferenceLabQuestion question)
        {
            if (question == null)
                return;

            var applyTo = string.IsNullOrWhiteSpace(question.ApplyTo)
                ? null
                : question.ApplyTo.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

            var gridView = designAnswersEditor.GetGridView();
            gridView.RefreshRow(gridView.FocusedRowHandle);

            if (applyTo == null)
                return;

            var similarTests = designAnswers
                .Where(x => x.AnswerType == question.AnswerType && applyTo.Select(name => name.Trim()).Contains(x.TestName));

            foreach (var test in similarTests)
            {
                var index = designAnswers.IndexOf(test);
                if (index < 0)
                    continue;

                test.AnswerText = question.AnswerText;
                gridView.RefreshRow(gridView.GetRowHandle(index));
            }
        }

        private async System.Threading.Tasks.Task SaveChangesAsync()
        {
            OnDesignAnswerSaved(null, null);

            var changedTestAnswers = testAnswers.Where(x => x.HasChange).ToList();
            var changedDesignAnswers = designAnswers.Where(x => x.HasChange).ToList();

            var testAnswerDtos = LIS.Automapper.LISMapper.Instance.Mapper.Map<System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs.AoeAnswerDto>>(changedTestAnswers);
            var designAnswerDtos = LIS.Automapper.LISMapper.Instance.Mapper.Map<System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs.AoeAnswerDto>>(changedDesignAnswers);

            await answerService.SaveAnswersAsync(testAnswerDtos);
            await answerService.UpdateAnswersAsync(designAnswerDtos);

            foreach (var answer in changedTestAnswers)
                answer.CommitAnswerTextSource();

            foreach (var answer in changedDesignAnswers)
                answer.CommitAnswerTextSource();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager
                resources = new System.ComponentModel.ComponentResourceManager(typeof(AoeAnswersForm));
            this.testPagePanel = new DevExpress.XtraEditors.PanelControl();
            this.testGridPanel = new DevExpress.XtraEditors.PanelControl();
            this.testAnswersGrid = new BillingReportControl();
            this.testAnswerPanel = new DevExpress.XtraEditors.PanelControl();
            this.testAnswerGroup = new DevExpress.XtraEditors.GroupControl();
            this.testAnswerControl = new LIS.Express.Forms.AOE.AnswerControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.testTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.designTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.designGridPanel = new DevExpress.XtraEditors.PanelControl();
            this.designAnswersGrid = new BillingReportControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.designAnswerGroup = new DevExpress.XtraEditors.GroupControl();
            this.designAnswerControl = new LIS.Express.Forms.AOE.AnswerControl();
            this.billToPanel = new DevExpress.XtraEditors.PanelControl();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testPagePanel)).BeginInit();
            this.testPagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testGridPanel)).BeginInit();
            this.testGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testAnswerPanel)).BeginInit();
            this.testAnswerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testAnswerGroup)).BeginInit();
            this.testAnswerGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.testTabPage.SuspendLayout();
            this.designTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.designGridPanel)).BeginInit();
            this.designGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.designAnswerGroup)).BeginInit();
            this.designAnswerGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.billToPanel)).BeginInit();
            this.billToPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1208, 4);
            // 
            // testPagePanel
            // 
            this.testPagePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.testPagePanel.Controls.Add(this.testGridPanel);
            this.testPagePanel.Controls.Add(this.testAnswerPanel);
            this.testPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testPagePanel.Location = new System.Drawing.Point(0, 0);
            this.testPagePanel.Name = "panelControl1";
            this.testPagePanel.Size = new System.Drawing.Size(1206, 512);
            this.testPagePanel.TabIndex = 1;
            // 
            // testGridPanel
            // 
            this.testGridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.testGridPanel.Controls.Add(this.testAnswersGrid);
            this.testGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testGridPanel.Location = new System.Drawing.Point(0, 0);
            this.testGridPanel.Name = "panelControl2";
            this.testGridPanel.Size = new System.Drawing.Size(1000, 512);
            this.testGridPanel.TabIndex = 1;
            // 
            // testAnswersGrid
            // 
            this.testAnswersGrid.BeforeColumnHeaderMouseClick = null;
            this.testAnswersGrid.BeforeResetOrderMouseClick = null;
            this.testAnswersGrid.ControlFieldSearchLeft = null;
            this.testAnswersGrid.ControlFieldSearchRight = null;
            this.testAnswersGrid.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Ascending;
            this.testAnswersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testAnswersGrid.SearchPanelEnabled = true;
            this.testAnswersGrid.SelectedId = null;
            this.testAnswersGrid.Status = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            this.testAnswersGrid.GridStatus = null;
            this.testAnswersGrid.IgnoreActiveCheckedChange = false;
            this.testAnswersGrid.IsLeft = false;
            this.testAnswersGrid.Location = new System.Drawing.Point(0, 0);
            this.testAnswersGrid.MultiSelect = false;
            this.testAnswersGrid.Name = "controlSearchGrid1";
            this.testAnswersGrid.OtherReportParams = null;
            this.testAnswersGrid.RunEnabled = true;
            this.testAnswersGrid.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.None;
            this.testAnswersGrid.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.testAnswersGrid.ReportOptions = SortOrder2.None;
            this.testAnswersGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.testAnswersGrid.ShowRowIndicator = false;
            this.testAnswersGrid.TertiaryButtonVisible = false;
            this.testAnswersGrid.SecondaryButtonVisible = false;
            this.testAnswersGrid.Size = new System.Drawing.Size(1000, 512);
            this.testAnswersGrid.TabIndex = 0;
            this.testAnswersGrid.PrimaryButtonVisible = true;
            this.testAnswersGrid.AutoRefresh = false;
            // 
            // testAnswerPanel
            // 
            this.testAnswerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.testAnswerPanel.Controls.Add(this.testAnswerGroup);
            this.testAnswerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.testAnswerPanel.Location = new System.Drawing.Point(1000, 0);
            this.testAnswerPanel.Name = "panelControl1";
            this.testAnswerPanel.Size = new System.Drawing.Size(206, 512);
            this.testAnswerPanel.TabIndex = 0;
            // 
            // testAnswerGroup
            // 
            this.testAnswerGroup.CaptionLocation = DevExpress.Utils.Locations.Left;
            this.testAnswerGroup.Controls.Add(this.testAnswerControl);
            this.testAnswerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testAnswerGroup.Location = new System.Drawing.Point(0, 0);
            this.testAnswerGroup.Margin = new System.Windows.Forms.Padding(0);
            this.testAnswerGroup.Name = "groupControl1";
            this.testAnswerGroup.Size = new System.Drawing.Size(206, 512);
            this.testAnswerGroup.TabIndex = 0;
            // 
            // testAnswerControl
            // 
            this.testAnswerControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.testAnswerControl.Location = new System.Drawing.Point(13, 1);
            this.testAnswerControl.Name = "answerControl1";
            this.testAnswerControl.Size = new System.Drawing.Size(191, 509);
            this.testAnswerControl.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "xtraTabControl1";
            this.tabControl.SelectedTabPage = this.testTabPage;
            this.tabControl.Size = new System.Drawing.Size(1208, 537);
            this.tabControl.TabIndex = 2;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.testTabPage,
            this.designTabPage});
            // 
            // testTabPage
            // 
            this.testTabPage.Controls.Add(this.testPagePanel);
            this.testTabPage.Name = "xtraTabPage1";
            this.testTabPage.Size = new System.Drawing.Size(1206, 512);
            this.testTabPage.Text = "xtraTabPage1";
            // 
            // designTabPage
            // 
            this.designTabPage.Controls.Add(this.topPanel);
            this.designTabPage.Name = "xtraTabPage2";
            this.designTabPage.Size = new System.Drawing.Size(1206, 512);
            this.designTabPage.Text = "xtraTabPage2";
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.designGridPanel);
            this.topPanel.Controls.Add(this.bottomPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "panelControl1";
            this.topPanel.Size = new System.Drawing.Size(1206, 512);
            this.topPanel.TabIndex = 2;
            // 
            // designGridPanel
            // 
            this.designGridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.designGridPanel.Controls.Add(this.designAnswersGrid);
            this.designGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designGridPanel.Location = new System.Drawing.Point(0, 0);
            this.designGridPanel.Name = "panelControl2";
            this.designGridPanel.Size = new System.Drawing.Size(1001, 512);
            this.designGridPanel.TabIndex = 1;
            // 
            // designAnswersGrid
            // 
            this.designAnswersGrid.BeforeColumnHeaderMouseClick = null;
            this.designAnswersGrid.BeforeResetOrderMouseClick = null;
            this.designAnswersGrid.ControlFieldSearchLeft = null;
            this.designAnswersGrid.ControlFieldSearchRight = null;
            this.designAnswersGrid.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Ascending;
            this.designAnswersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designAnswersGrid.SearchPanelEnabled = true;
            this.designAnswersGrid.SelectedId = null;
            this.designAnswersGrid.Status = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Both;
            this.designAnswersGrid.GridStatus = null;
            this.designAnswersGrid.IgnoreActiveCheckedChange = false;
            this.designAnswersGrid.IsLeft = false;
            this.designAnswersGrid.Location = new System.Drawing.Point(0, 0);
            this.designAnswersGrid.MultiSelect = false;
            this.designAnswersGrid.Name = "controlSearchGrid2";
            this.designAnswersGrid.OtherReportParams = null;
            this.designAnswersGrid.RunEnabled = true;
            this.designAnswersGrid.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.None;
            this.designAnswersGrid.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.designAnswersGrid.ReportOptions = SortOrder2.None;
            this.designAnswersGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.designAnswersGrid.ShowRowIndicator = false;
            this.designAnswersGrid.TertiaryButtonVisible = false;
            this.designAnswersGrid.IsInitialized = false;
            this.designAnswersGrid.SecondaryButtonVisible = false;
            this.designAnswersGrid.Size = new System.Drawing.Size(1001, 512);
            this.designAnswersGrid.TabIndex = 2;
            this.designAnswersGrid.PrimaryButtonVisible = true;
            this.designAnswersGrid.AutoRefresh = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.designAnswerGroup);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomPanel.Location = new System.Drawing.Point(1001, 0);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(0);
            this.bottomPanel.Name = "panelControl2";
            this.bottomPanel.Size = new System.Drawing.Size(205, 512);
            this.bottomPanel.TabIndex = 0;
            // 
            // designAnswerGroup
            // 
            this.designAnswerGroup.CaptionLocation = DevExpress.Utils.Locations.Left;
            this.designAnswerGroup.Controls.Add(this.designAnswerControl);
            this.designAnswerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designAnswerGroup.Location = new System.Drawing.Point(0, 0);
            this.designAnswerGroup.Margin = new System.Windows.Forms.Padding(0);
            this.designAnswerGroup.Name = "groupControl1";
            this.designAnswerGroup.Size = new System.Drawing.Size(205, 512);
            this.designAnswerGroup.TabIndex = 0;
            // 
            // designAnswerControl
            // 
            this.designAnswerControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.designAnswerControl.Location = new System.Drawing.Point(12, 1);
            this.designAnswerControl.Name = "answerControl1";
            this.designAnswerControl.Size = new System.Drawing.Size(191, 509);
            this.designAnswerControl.TabIndex = 0;
            // 
            // billToPanel
            // 
            this.billToPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.billToPanel.Controls.Add(this.tabControl);
            this.billToPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.billToPanel.Location = new System.Drawing.Point(0, 4);
            this.billToPanel.Name = "panelControl1";
            this.billToPanel.Size = new System.Drawing.Size(1208, 537);
            this.billToPanel.TabIndex = 3;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.saveButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 541);
            this.buttonPanel.Name = "panelControl5";
            this.buttonPanel.Size = new System.Drawing.Size(1208, 38);
            this.buttonPanel.TabIndex = 4;
            // 
            // cancelButton
            // 
            this.cancelButton.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.cancelButton.Location = new System.Drawing.Point(1111, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(97, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "cmdCancel";
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // saveButton
            // 
            this.saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(1013, 6);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(92, 23);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "cmdOk";
            this.saveButton.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // AoeAnswersForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1208, 579);
            this.Controls.Add(this.billToPanel);
            this.Controls.Add(this.buttonPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ManageOrderTestAoeForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "AoeAnswersForm";
            this.Text = "LIS.uc975b2c78c0600d371068d933c76ec09";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.billToPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testPagePanel)).EndInit();
            this.testPagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.testGridPanel)).EndInit();
            this.testGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.testAnswerPanel)).EndInit();
            this.testAnswerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.testAnswerGroup)).EndInit();
            this.testAnswerGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.testTabPage.ResumeLayout(false);
            this.designTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.designGridPanel)).EndInit();
            this.designGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.designAnswerGroup)).EndInit();
            this.designAnswerGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.billToPanel)).EndInit();
            this.billToPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private DevExpress.XtraEditors.PanelControl
            testPagePanel;
        private DevExpress.XtraEditors.PanelControl
            testGridPanel;
        private DevExpress.XtraEditors.PanelControl
            testAnswerPanel;
        private DevExpress.XtraTab.XtraTabControl
            tabControl;
        private DevExpress.XtraTab.XtraTabPage testTabPage;
        private DevExpress.XtraTab.XtraTabPage designTabPage;
        private DevExpress.XtraEditors.PanelControl
            topPanel;
        private DevExpress.XtraEditors.PanelControl
            designGridPanel;
        private DevExpress.XtraEditors.PanelControl
            bottomPanel;
        private DevExpress.XtraEditors.PanelControl
            billToPanel;
        private DevExpress.XtraEditors.PanelControl
            buttonPanel;
        private DevExpress.XtraEditors.SimpleButton
            cancelButton;
        private DevExpress.XtraEditors.SimpleButton
            saveButton;

        private BillingReportControl
            designAnswersGrid;

        private BillingReportControl
            testAnswersGrid;
        private DevExpress.XtraEditors.GroupControl testAnswerGroup;

        private LIS.Express.Forms.AOE.AnswerControl
            testAnswerControl;

        private DevExpress.XtraEditors.GroupControl
            designAnswerGroup;

        private LIS.Express.Forms.AOE.AnswerControl
            designAnswerControl;

        #endregion

        private bool HasChanges => testAnswers.Any(x => x.HasChange) || designAnswers.Any(x => x.HasChange);

        private enum GridSource
        {
            Active,

            Inactive,
        }

    }
}
