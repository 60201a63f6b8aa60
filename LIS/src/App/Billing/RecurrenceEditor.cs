/*
 * Hosts a form for editing a task scheduler's recurrence. The constructor creates a unit of work
 * and seeds every date picker with today. It seeds five spin edits with either monitoring numbers
 * or zeros, and fills two combo boxes from enums. It then sets the interval spin edit's limits for
 * the chosen unit and fills the date ranges. With a positive scheduler id it loads that Scheduler,
 * sets the recurrence range, fills the controls from it and takes the list box's lines as
 * ListOcurrences. Otherwise it starts in mode 0 with only the "none" options panel shown.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Enums;
using LIS.Properties;

#endregion

namespace App.Billing
{
    internal partial class RecurrenceEditor : ScannerForm
    {
        #region ReadOnly and Constant Declarations

        /// <summary>
        /// Holds the id passed to the constructor only when it is positive; otherwise it stays 0,
        /// and that 0 sends the constructor down the new-schedule path.
        /// </summary>
        private readonly int schedulerId;
        /// <summary>
        /// Created once per form from the global SQL provider service and used to fetch the
        /// Scheduler by id.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Copied from the constructor's schedulerType argument, which defaults to
        /// TaskSchedulerType.Default.
        /// </summary>
        private readonly TaskSchedulerType taskSchedulerType;

        // Constants
        private const int DefaultMinimumValue = 15;

        /// <summary>
        /// Used as both the minimum and the reset value of the interval spin edit when combo index
        /// 1 is not selected; DefaultMinimumValue (15) plays that role when it is.
        /// </summary>
        private const int UnitValue = 1;

        #endregion

        #region Variable Declarations

        /// <summary>
        /// Explicitly cleared to null by the constructor.
        /// </summary>
        private RecurrenceValues recurrenceValues;

        /// <summary>
        /// Set to 0 on the new-schedule path, together with showing only noneOptionsPanel.
        /// </summary>
        private int currentMode;

        private bool isDefaultSchedule;

        private Scheduler scheduler;

        /// <summary>
        /// Backing field for ListOcurrences; the constructor fills it only after loading an
        /// existing scheduler.
        /// </summary>
        private string[] occurrenceList;

        #endregion

        #region Designer Declarations

        private IContainer components;
        private PrintDocument printDocument;
        private ImageList imageList;
        private GroupControl groupControl1;
        private DateTimeSelector endDateRange;
        private DateTimeSelector rangeStart;
        private LabelControl dateLabel;
        private LabelControl labelControl2;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private CheckEdit checkEdit1;
        private ComboBox comboBox1;
        private SimpleButton simpleButton1;
        private GroupControl groupControl2;
        private ComboBoxEdit comboBoxEdit1;
        private RecurrenceRangeControl endOptions;
        private PanelControl panelControl3;
        private PanelControl panelControl4;
        private GroupControl groupControl3;
        private PanelControl noneOptionsPanel;
        private GroupControl groupControl4;
        private ComboBoxEdit comboBoxEdit2;
        private SpinEdit spinEdit1;
        private LabelControl labelControl3;
        private PanelControl dailyOptionsPanel;
        private GroupControl groupControl5;
        private LabelControl labelControl4;
        private SpinEdit spinEdit2;
        private LabelControl labelControl5;
        private PanelControl panelControl7;
        private GroupControl groupControl6;
        private LabelControl labelControl6;
        private SpinEdit spinEdit3;
        private LabelControl labelControl7;
        private PanelControl monthlyOptionsPanel;
        private GroupControl groupControl7;
        private ComboBoxEdit comboBoxEdit3;
        private LabelControl labelControl8;
        private SpinEdit spinEdit4;
        private LabelControl labelControl9;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private PanelControl panelControl9;
        private GroupControl groupControl8;
        private LabelControl labelControl12;
        private SpinEdit spinEdit5;
        private LabelControl labelControl13;
        private GroupControl groupControl9;
        private LabelControl labelControl14;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit4;
        private CheckEdit checkEdit5;
        private CheckEdit checkEdit6;
        private CheckEdit checkEdit7;
        private CheckEdit checkEdit8;
        private CheckEdit checkEdit9;
        private CheckEdit checkEdit10;
        private CheckEdit checkEdit11;
        private CheckEdit checkEdit12;
        private CheckEdit checkEdit13;
        private CheckEdit checkEdit14;
        private CheckEdit checkEdit15;
        private CheckEdit checkEdit16;
        private CheckEdit checkEdit17;
        private CheckEdit checkEdit18;
        private CheckEdit checkEdit19;
        private CheckEdit checkEdit20;
        private CheckEdit checkEdit21;
        private CheckEdit checkEdit22;
        private CheckEdit checkEdit23;
        private CheckEdit checkEdit24;
        private CheckEdit checkEdit25;
        private CheckEdit checkEdit26;
        private CheckEdit checkEdit27;
        private CheckEdit checkEdit28;
        private CheckEdit checkEdit29;
        private CheckEdit checkEdit30;
        private CheckEdit checkEdit31;
        private CheckEdit checkEdit32;
        private ListBoxControl itemsListBox;
        private GroupControl groupControl10;
        private LabelControl labelControl15;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private LabelControl labelControl18;
        private LabelControl labelControl19;
        private LabelControl labelControl20;
        private LabelControl labelControl21;
        private CheckEdit checkEdit33;
        private CheckEdit checkEdit34;
        private CheckEdit checkEdit35;
        private CheckEdit checkEdit36;
        private CheckEdit checkEdit37;
        private CheckEdit checkEdit38;
        private CheckEdit checkEdit39;
        private LabelControl labelControl22;
        private GroupControl groupControl11;
        private LabelControl labelControl23;
        private LabelControl labelControl24;
        private LabelControl labelControl25;
        private LabelControl labelControl26;
        private LabelControl labelControl27;
        private LabelControl labelControl28;
        private LabelControl labelControl29;
        private LabelControl labelControl30;
        private LabelControl labelControl31;
        private CheckEdit checkEdit40;
        private CheckEdit checkEdit41;
        private CheckEdit checkEdit42;
        private CheckEdit checkEdit43;
        private CheckEdit checkEdit44;
        private CheckEdit checkEdit45;
        private CheckEdit checkEdit46;
        private LabelControl labelControl32;
        private LabelControl labelControl33;
        private LabelControl labelControl34;
        private LabelControl labelControl35;
        private LabelControl labelControl36;
        private LabelControl labelControl37;
        private LabelControl labelControl38;
        private CheckEdit checkEdit47;
        private CheckEdit checkEdit48;
        private CheckEdit checkEdit49;
        private CheckEdit checkEdit50;
        private CheckEdit checkEdit51;
        private CheckEdit checkEdit52;
        private CheckEdit checkEdit53;
        private GroupControl groupControl12;
        private LabelControl labelControl39;
        private SpinEdit spinEdit6;
        private GroupControl groupControl13;
        private LabelControl labelControl40;
        private SpinEdit spinEdit7;
        private GroupControl groupControl14;
        private LabelControl labelControl41;
        private SpinEdit spinEdit8;
        private GroupControl groupControl15;
        private LabelControl labelControl42;
        private SpinEdit spinEdit9;
        private GroupControl groupControl16;
        private LabelControl labelControl43;
        private SpinEdit spinEdit10;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private RadioGroup radioGroup1;
        private DateTimeSelector startDate;
        private RadioGroup radioGroup2;
        private PanelControl panelControl10;

        #endregion

        /// <summary>
        /// All parameters are optional. A positive idTaskScheduler loads that scheduler, and the
        /// two dates switch its range to explicit start and end only when both are given.
        /// isMonitoring chooses the non-zero seeds for the five spin edits.
        /// </summary>
        public RecurrenceEditor(
            int? idTaskScheduler = null,
            DateTime? startDate = null,
            DateTime? endDate = null,
            bool isMonitoring = false,
            TaskSchedulerType schedulerType = TaskSchedulerType.Default
        )
        {
            taskSchedulerType = schedulerType;

            InitializeComponent();

            unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();

            recurrenceValues = null;

            // The pattern `is > 0` is false for null, zero and negatives, so any of these leaves
            // schedulerId at 0.
            if (idTaskScheduler is > 0)
                schedulerId = idTaskScheduler.Value;

            // The `this.` qualifier is needed because the startDate parameter hides the field of
            // the same name.
            this.startDate.Value = DateTime.Today;
            rangeStart.Value = endDateRange.Value = DateTime.Today;

            // Monitoring mode seeds spinEdit6 to spinEdit10 with 24, 30, 12, 24 and 24; any other
            // mode zeroes all five through one chained assignment.
            if (isMonitoring)
            {
                spinEdit6.Value = 24;
                spinEdit8.Value = 30;
                spinEdit10.Value = 12;
                spinEdit9.Value = 24;
                spinEdit7.Value = 24;
            }
            else
            {
                spinEdit7.Value =
                    spinEdit9.Value =
                        spinEdit10.Value =
                            spinEdit8.Value =
                                spinEdit6.Value = 0;
            }

            comboBoxEdit3.Properties.CharacterCasing = CharacterCasing.Upper;

            // Fills comboBoxEdit3 with every MonthlySpecificDatePartOne value except None, shown
            // in upper case by the casing set above.
            comboBoxEdit3.Properties.Items.AddRange(Enum.GetValues(typeof(MonthlySpecificDatePartOne))
                .Cast<MonthlySpecificDatePartOne>().Where(k => k != MonthlySpecificDatePartOne.None)
                .Select(k => new ComboBoxItem(k))
                .ToList());

            comboBoxEdit2.Properties.CharacterCasing = CharacterCasing.Upper;

            // Unlike comboBoxEdit3, every HoursMinutes value is added here, with none filtered
            // out.
            comboBoxEdit2.Properties.Items.AddRange(Enum.GetValues(typeof(HoursMinutes))
                .Cast<HoursMinutes>()
                .Select(k => new ComboBoxItem(k))
                .ToList());

            // Subscribed only after the items are added, so filling the list does not go through
            // this handler.
            comboBoxEdit2.SelectedIndexChanged += OnRefreshRequested;

            // Runs after comboBoxEdit2 is filled, so it sees the combo's current selection rather
            // than an empty list.
            ConfigureIntervalInput();

            PopulateDateRanges();

            if (schedulerId > 0)
            {
                // Loaded before the range and the controls are set, so PopulateFromScheduler has
                // an entity to read.
                Scheduler = unitOfWork.GetRepository<Scheduler>().GetById(schedulerId);

                // Recurrence Range
                if (startDate != null && endDate != null)
                {
                    // Index 1 is chosen only when both dates are present; one date alone falls
                    // through to index 0 with the first comboBoxEdit1 entry.
                    radioGroup2.SelectedIndex = 1;
                    rangeStart.Value = startDate.Value;
                    endDateRange.Value = endDate.Value;
                }
                else
                {
                    radioGroup2.SelectedIndex = 0;
                    comboBoxEdit1.SelectedIndex = 0;
                }

                // The range radio is set before these calls. OnRangeChanged receives simpleButton2
                // as its sender, and ListOcurrences is read after it, so it holds the list box's
                // lines as they stand then.
                PopulateFromScheduler();
                OnRangeChanged(simpleButton2, new EventArgs());
                // Return Values
                ListOcurrences = itemsListBox.Items.Cast<string>().ToArray();
            }
            else
            {
                currentMode = 0;
                ShowOnlyPanel(noneOptionsPanel);
            }

            // Runs on both the load path and the new path, after the panels and values are in
            // place.
            DisableForReportRule();
            ApplyGenerateTooltips();
        }

        /// <summary>
        /// Assigned only by the constructor when a positive scheduler id is given.
        /// </summary>
        public Scheduler Scheduler
        {
            get { return scheduler; }
            private set { scheduler = value; }
        }

        /// <summary>
        /// Each entry is a list box item cast to string, so the cast requires every item to be a
        /// string.
        /// </summary>
        public string[] ListOcurrences
        {
            get { return occurrenceList; }
            private set { occurrenceList = value; }
        }

        /// <summary>
        /// Puts the same TooltipGenerateInAdvance resource text on five group controls.
        /// </summary>
        private void ApplyGenerateTooltips()
        {
            ToolTips.SetToolTip(groupControl12, Resources.TooltipGenerateInAdvance);
            ToolTips.SetToolTip(groupControl14, Resources.TooltipGenerateInAdvance);
            ToolTips.SetToolTip(groupControl15, Resources.TooltipGenerateInAdvance);
            ToolTips.SetToolTip(groupControl13, Resources.TooltipGenerateInAdvance);
            ToolTips.SetToolTip(groupControl16, Resources.TooltipGenerateInAdvance);
        }

        /// <summary>
        /// Sets the interval spin edit's limits from comboBoxEdit2. Index 1 sets the minimum to 15
        /// and raises smaller values, so 5 becomes 15 while 40 stays 40. Any other index, including
        /// no selection, sets the minimum to 1 and always resets the value to 1, which discards
        /// what was typed.
        /// </summary>
        private void ConfigureIntervalInput()
        {
            bool minutesSelected = comboBoxEdit2.SelectedIndex == 1;

            spinEdit1.Properties.IsFloatValue = false;
            // The regex mask accepts from zero to six digits and no sign, and IsFloatValue false
            // keeps the value whole.
            spinEdit1.Properties.Mask.EditMask = @"(\d?\d?\d?\d?\d)?\d?";

            if (minutesSelected)
            {
                spinEdit1.Properties.MinValue = new decimal(DefaultMinimumValue);

                if (spinEdit1.Value < new decimal(DefaultMinimumValue))
                    spinEdit1.Value = new decimal(DefaultMinimumValue);
            }
            else
            {
                spinEdit1.Properties.MinValue = UnitValue;
                spinEdit1.Value = UnitValue;
            }
        }
    }
}
