namespace App.Billing
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LIS.Express.Controls;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Common;
    using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using ExpressViewModels = LIS.Express.ViewModels.ClinicalRange;

    /// <summary>
    /// Form representing the details of a clinical range numeric object.
    /// </summary>
    internal partial class ClinicalRangeNumericForm : EntityEditForm
    {
        /// <summary>
        /// The test identifier
        /// </summary>
        private readonly int testId;

        /// <summary>
        /// The decimal places
        /// </summary>
        private readonly int decimalPlaces;

        /// <summary>
        /// The result type
        /// </summary>
        private readonly ResultType resultType;

        /// <summary>
        /// The provider service
        /// </summary>
        private readonly IProviderService providerService;

        /// <summary>
        /// The unit of measure service
        /// </summary>
        private UnitOfMeasureService unitOfMeasureService;

        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The range panel
        /// </summary>
        private PanelControl rangePanel;

        private LabelControl messageLabel;

        private LabelControl captionLabel;

        private LabelControl unitLabel;

        private LabelControl lowerLimitLabel;

        private LabelControl upperLimitLabel;

        private LabelControl ageLabel;

        private LabelControl genderLabel;

        private LabelControl notesLabel;

        private CheckBox applyToAllCheckBox;

        private CheckBox inactiveCheckBox;

        private ComboBoxEdit genderComboBox;

        private AgeInputControl lowerValueEditor;

        private AgeInputControl minAgeInput;

        private LabeledStatusBox statusLabel;

        private LabeledStatusBox limitLabel;

        private DateTimePicker effectiveDatePicker;

        /// <summary>
        /// The tool tip
        /// </summary>
        private ToolTip toolTip;

        /// <summary>
        /// The help provider
        /// </summary>
        private HelpProvider helpProvider;

        /// <summary>
        /// The gender icon
        /// </summary>
        private PictureBox genderIcon;

        /// <summary>
        /// The comment button
        /// </summary>
        private CommentButton commentButton;

        private NumericUpDown criticalToNumeric;

        private NumericUpDown maxAgeUpDown;

        private NumericUpDown criticalFromNumeric;

        private NumericUpDown normalFromNumeric;

        private SearchLookUpControl measuringUnitSelector;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClinicalRangeNumericForm" /> class.
        /// </summary>
        /// <param name="testId">The test identifier.</param>
        /// <param name="resultType">Type of the result.</param>
        /// <param name="decimalPlaces">The decimal places.</param>
        public ClinicalRangeNumericForm(int testId, ResultType resultType, int decimalPlaces)
        {
            // Designer support: the designer constructs the form to draw it, so everything after
            // this must be skipped there; the services and resources it reaches are not available
            // at design time, and the readonly fields keep their defaults.
            this.InitializeComponent();
            if (this.DesignMode)
            {
                return;
            }

            this.testId = testId;
            this.resultType = resultType;
            this.decimalPlaces = decimalPlaces;
            this.commentButton.WithTypeComment(ButtonComments.TypeComment.Comment);

            this.providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            this.unitOfMeasureService = this.providerService.Create<UnitOfMeasureService>();

            var service = this.providerService.Create<ClinicalRangeNumericService>();
            // The test's stored result type is updated before any range records are loaded, so the
            // grid and detail loads below see the type this form was opened with.
            service.UpdateResultTypes(this.testId, this.resultType);

            this.toolTip.SetToolTip(this.genderIcon, LIS.Properties.Resources.ClinicalRangeNumericGenderHelp);

            this.ApplyResultType(resultType, decimalPlaces);
            UpdateAgeInputs();
            WinFormsHelpers.ResetNumericUpDownTree(this.rangePanel);
            this.WireEvents();
        }

        /// <summary>
        /// Loads the entities for the result type and subscribes the form events.
        /// </summary>
        private void WireEvents()
        {
            var columns = new ColumnHandlers();
            columns.Owner = this;
            // A negative precision is treated as 9 decimal places, the same rule SetDecimalPlaces
            // applies to the editors, so grid columns and editors round alike. For example, -1
            // gives 9 places and 2 gives 2.
            columns.DecimalPlaces = this.decimalPlaces < 0 ? 9 : this.decimalPlaces;

            // Element and MultipleElement load with the grid column setup, Free and Numeric with
            // the detail column setup, and every other type (Range) with the plain column binding.
            // The grouping matches the result-type filters below.
            switch (this.resultType)
            {
                case ResultType.Element:
                case ResultType.MultipleElement:
                    this.LoadEntities<ClinicalRangeNumericDTO, ExpressViewModels.ClinicalRangeNumericDetails, ExpressViewModels.ClinicalRangeNumericGrid>(columns.ConfigureGridColumns, null, false, true);
                    break;

                case ResultType.Free:
                case ResultType.Numeric:
                    this.LoadEntities<ClinicalRangeNumericDTO, ExpressViewModels.ClinicalRangeNumericDetails, ExpressViewModels.ClinicalRangeNumericGrid>(columns.ConfigureDetailColumns, null, false, true);
                    break;

                default:
                    this.LoadEntities<ClinicalRangeNumericDTO, ExpressViewModels.ClinicalRangeNumericDetails, ExpressViewModels.ClinicalRangeNumericGrid>(columns.BindColumns, null, false, true);
                    break;
            }

            // Handlers are subscribed only after the entities are loaded. Activated and Deactivate
            // keep the comment button's marker visible only while this window has focus.
            this.Activated += this.OnActivated;
            this.Deactivate += this.OnDeactivated;
            this.commentButton.BeforeSave += (sender, e) => this.LoadComments();
            this.commentButton.AfterSave += (sender, e) => this.OnCommentClosed();
        }

        /// <summary>
        /// Gets the where expression.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<ExpressViewModels.ClinicalRangeNumericDetails, bool>> BuildDetailsTestFilter()
        {
            return m => m.TestId == this.testId;
        }

        /// <summary>
        /// Gets the where expression for element result types.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<ClinicalRangeNumericDTO, bool>> BuildMultiTypeFilter()
        {
            // Element and MultipleElement records are treated as one family, so ranges saved under
            // either type are shown together for the test.
            return c => c.TestId == this.testId && (c.ResultType == ResultType.Element || c.ResultType == ResultType.MultipleElement);
        }

        /// <summary>
        /// Gets the where expression for free and numeric result types.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<ClinicalRangeNumericDTO, bool>> BuildRangeTypeFilter()
        {
            // Numeric and Free records are treated as one family for the same reason.
            return c => c.TestId == this.testId && (c.ResultType == ResultType.Numeric || c.ResultType == ResultType.Free);
        }

        /// <summary>
        /// Gets the where expression for the range result type.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<ClinicalRangeNumericDTO, bool>> BuildNumericOnlyFilter()
        {
            // Range records are matched on their own. No other result type shares them.
            return c => c.TestId == this.testId && c.ResultType == ResultType.Range;
        }

        /// <summary>
        /// Handles the Activated event.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            this.commentButton.SetAdornerVisible(true);
        }

        /// <summary>
        /// Handles the Deactivate event.
        /// </summary>
        private void OnDeactivated(object sender, EventArgs e)
        {
            this.commentButton.SetAdornerVisible(false);
        }

        #region Initialize Result Type

        /// <summary>
        /// Initializes the type of the result.
        /// </summary>
        private void ApplyResultType(ResultType resultType, int decimalPlaces)
        {
            // Each supported result type sets its visible controls, caption texts, status width
            // and help section. Any other value throws, so a new ResultType member needs a case
            // here before the form can open for it.
            switch (resultType)
            {
                case ResultType.Range:
                    // Range is the only layout that shows these extra controls and keeps
                    // messageLabel visible; every other layout hides messageLabel.
                    WinFormsHelpers.ShowControls(new Control[] { this.maxAgeUpDown, this.criticalToNumeric, this.limitLabel, this.messageLabel });
                    this.FormHelpSection = ErrorCode.Code148;
                    break;

                case ResultType.Free:
                    this.ApplyTextLayout();
                    break;

                case ResultType.Numeric:
                    this.ApplyMemoLayout();
                    break;

                case ResultType.Element:
                    this.ApplySelectLayout();
                    break;

                case ResultType.MultipleElement:
                    this.ApplyDefaultLayout();
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(resultType));
            }

            // Precision and maximum are applied after the layout switch, so they also reach
            // editors that the Range case has just made visible.
            SetDecimalPlacesForAll(decimalPlaces, new Control[] { this.rangePanel });
            // The upper bound is raised to int.MaxValue so that limits larger than the default
            // NumericUpDown maximum of 100 are not clamped.
            SetNumericRange(int.MaxValue, new Control[] { this.rangePanel });
            PopulateGenderItems();
            // The data load is started here, at the end of the constructor path. It runs after the
            // genders are populated, so the gender items exist before any record is shown.
            LoadUnitsOfMeasure();
        }

        /// <summary>
        /// Initializes the type of the result free.
        /// </summary>
        private void ApplyTextLayout()
        {
            this.messageLabel.Visible = false;
            this.statusLabel.LabelText = LIS.Properties.Resources.ClinicalRangeNumericFFree;
            // Free and Numeric both show the MultipleElement caption text.
            this.captionLabel.Text = LIS.Properties.Resources.ClinicalRangeNumericMultipleElement;
            // Each layout gives the status box a width matched to its label text: 108 for Free, 75
            // for Numeric, 105 for Element and 70 for MultipleElement.
            this.statusLabel.Width = 108;
            this.FormHelpSection = ErrorCode.Code149;
        }

        /// <summary>
        /// Initializes the type of the result numeric.
        /// </summary>
        private void ApplyMemoLayout()
        {
            this.messageLabel.Visible = false;
            this.statusLabel.LabelText = LIS.Properties.Resources.ClinicalRangeNumericNumeric;
            this.captionLabel.Text = LIS.Properties.Resources.ClinicalRangeNumericMultipleElement;
            this.statusLabel.Width = 75;
            this.FormHelpSection = ErrorCode.Code151;
        }

        /// <summary>
        /// Initializes the type of the result element.
        /// </summary>
        private void ApplySelectLayout()
        {
            this.messageLabel.Visible = false;
            this.statusLabel.LabelText = LIS.Properties.Resources.ClinicalRangeNumericElement;
            // Element and MultipleElement both show the Numeric caption text.
            this.captionLabel.Text = LIS.Properties.Resources.ClinicalRangeNumericNumeric;
            this.statusLabel.Width = 105;
            this.FormHelpSection = ErrorCode.Code150;
        }

        /// <summary>
        /// Initializes the type of the result multiple element.
        /// </summary>
        private void ApplyDefaultLayout()
        {
            this.messageLabel.Visible = false;
            this.statusLabel.LabelText = LIS.Properties.Resources.ClinicalRangeNumericMultipleElement;
            this.captionLabel.Text = LIS.Properties.Resources.ClinicalRangeNumericNumeric;
            this.statusLabel.Width = 70;
            this.FormHelpSection = ErrorCode.Code152;
        }

        #endregion

        /// <summary>
        /// Changes the numeric up down decimal places.
        /// </summary>
        /// <param name="decimalPlaces">The decimal places.</param>
        /// <param name="controls">The controls.</param>
        private static void SetDecimalPlacesForAll(int decimalPlaces, params Control[] controls)
        {
            // Only the direct children of each container passed in are changed, because
            // SetDecimalPlaces does not recurse. Editors nested deeper in rangePanel keep their
            // own precision.
            foreach (var control in controls)
            {
                SetDecimalPlaces(control, decimalPlaces);
            }
        }

        /// <summary>
        /// Changes the numeric up down decimal places.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="decimalPlaces">The decimal places; a negative value means 9.</param>
        private static void SetDecimalPlaces(Control control, int decimalPlaces)
        {
            foreach (var item in control.Controls.OfType<NumericUpDown>())
            {
                // NumericUpDown accepts 0 to 99 decimal places and throws outside that range. A
                // negative value is mapped to 9 here, so only values above 99 can still throw.
                item.DecimalPlaces = decimalPlaces < 0 ? 9 : decimalPlaces;
            }
        }
    }
}
