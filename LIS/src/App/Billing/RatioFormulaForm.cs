using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Dialog that links each operand of a test's ratio formula to the test whose result fills it.
    /// The operands are the formula's FormulaTestsNames (RatioFormulaService.GetRatioConfiguration);
    /// each gets a list of the active tests, preselected from the stored formula items. Save
    /// replaces the test's formula items (RatioFormulaService.UpdateRatioFormulaItems): an operand
    /// linked to a test is stored with its name in FormulaItemName, an operand left empty is not
    /// stored.
    /// </summary>
    internal class RatioFormulaForm : ScannerForm
    {
        private readonly int testId;
        private readonly Dictionary<string, ComboBox> operandEditors = new Dictionary<string, ComboBox>();
        private TableLayoutPanel operandsPanel;
        private SimpleButton saveButton;
        private SimpleButton cancelButton;
        private MIVITIX.Core.Shared.Enums.RatioFormula ratioFormula;

        public RatioFormulaForm(int testId)
        {
            this.testId = testId;
            InitializeComponent();
            LoadOperands();
        }

        private void InitializeComponent()
        {
            operandsPanel = new TableLayoutPanel();
            saveButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();
            operandsPanel.ColumnCount = 2;
            operandsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            operandsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            operandsPanel.Location = new System.Drawing.Point(12, 12);
            operandsPanel.Size = new System.Drawing.Size(460, 250);
            operandsPanel.AutoScroll = true;
            operandsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            saveButton.Location = new System.Drawing.Point(316, 272);
            saveButton.Size = new System.Drawing.Size(75, 23);
            saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            saveButton.Text = ResourceStrings.GetString2(69289);
            saveButton.Click += OnSaveClick;
            cancelButton.Location = new System.Drawing.Point(397, 272);
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Text = ResourceStrings.GetString2(106295);
            cancelButton.DialogResult = DialogResult.Cancel;
            ClientSize = new System.Drawing.Size(484, 307);
            Controls.Add(operandsPanel);
            Controls.Add(saveButton);
            Controls.Add(cancelButton);
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterParent;
            Text = ResourceStrings.GetString2(297497);
            ResumeLayout(false);
        }

        private void LoadOperands()
        {
            List<string> operandNames;
            List<RatioFormulaDTO> storedItems;
            List<TestBasicDTO> tests;
            using (var testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                ratioFormula = testService.GetAll().Where(t => t.Id == testId).Select(t => t.RatioFormula).FirstOrDefault();
                tests = testService.GetActiveTestBasicInfo().Where(t => t.Id != testId).OrderBy(t => t.Code).ToList();
            }
            using (var ratioFormulaService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RatioFormulaService>())
            {
                storedItems = ratioFormulaService.GetRatioFormulaByTest(testId).ToList();
            }
            try
            {
                operandNames = RatioFormulaService.GetRatioConfiguration(ratioFormula).FormulaTestsNames ?? new List<string>();
            }
            catch (KeyNotFoundException)
            {
                // A formula without a configuration has no operands to link.
                operandNames = new List<string>();
            }

            operandsPanel.RowCount = operandNames.Count;
            foreach (string operandName in operandNames)
            {
                var label = new Label { Text = operandName, AutoSize = true, Anchor = AnchorStyles.Left };
                var editor = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, DisplayMember = nameof(TestBasicDTO.NameFormatted) };
                editor.Items.Add(string.Empty);
                foreach (TestBasicDTO test in tests)
                {
                    editor.Items.Add(test);
                }
                int? storedTestId = storedItems.FirstOrDefault(i => i.FormulaItemName == operandName)?.FormulaItemTestId;
                editor.SelectedItem = tests.FirstOrDefault(t => t.Id == storedTestId) ?? (object)string.Empty;
                operandsPanel.Controls.Add(label);
                operandsPanel.Controls.Add(editor);
                operandEditors[operandName] = editor;
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            var items = operandEditors
                .Where(pair => pair.Value.SelectedItem is TestBasicDTO)
                .Select(pair => new RatioFormulaDTO
                {
                    TestId = testId,
                    FormulaItemTestId = ((TestBasicDTO)pair.Value.SelectedItem).Id,
                    FormulaItemName = pair.Key,
                    RatioFormula = ratioFormula,
                    Active = true
                })
                .ToList();
            using (var ratioFormulaService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RatioFormulaService>())
            {
                ratioFormulaService.UpdateRatioFormulaItems(testId, items);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
