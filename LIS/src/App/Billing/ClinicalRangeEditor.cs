/*
 * Lets a user pick clinical ranges and a result flag for one test, choosing both the range source
 * and the flag list from the test type and result type given to the constructor. The constructor
 * stores those settings, then InitializeRanges creates one clinical range service, binds its
 * active ranges for the test to the multi-select lookup and reloads it, and InitializeFlags fills
 * the result combo box with the matching flag enum. FlagValue, AlphaFlag and SpecificCutOff all
 * read and write that one combo box, and FlagValue picks between the other two using the same test
 * and result type rules. Reset clears the checkbox, the lookup selection and the flag, and the
 * Default checkbox enables or disables the lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ClinicalRangeEditor : ExpressControlBase
    {
        /// <summary>
        /// Set once in the constructor; InitializeRanges, InitializeFlags and FlagValue all branch
        /// on testType and resultType, so the lookup and the flag list always agree with FlagValue.
        /// </summary>
        private readonly int testId;
        private readonly int decimalPlaces;
        private readonly TestType testType;
        private readonly ResultType resultType;

        /// <summary>
        /// At most one of these services is created, by whichever Load method the test type
        /// selects; the others stay null, and Dispose in the designer part disposes only the
        /// non-null ones.
        /// </summary>
        private IClinicalRangeAlphaService alphaService;
        private IClinicalRangeAlphaMicroServices alphaMicroService;
        private IClinicalRangeSpecificCutOffService specificCutOffService;


        /// <summary>
        /// InitializeComponent must run first because the Load methods configure response1 and
        /// resultComboBox, which it creates.
        /// </summary>
        public ClinicalRangeEditor(int testId, int decimalPlaces, TestType testType, ResultType resultType)
        {
            InitializeComponent();

            // In the designer the constructor stops here, so the fields keep their defaults and no
            // service is created.
            if (DesignMode)
            {
                return;
            }

            this.testId = testId;
            this.decimalPlaces = decimalPlaces;
            this.testType = testType;
            this.resultType = resultType;

            // Ranges are loaded before flags; the two steps are independent but both depend on the
            // fields set just above.
            InitializeRanges();
            InitializeFlags();
        }

        /// <summary>
        /// Forwards to the lookup's caption, which the designer sets to "Interpretive".
        /// </summary>
        [Browsable(false)]
        public string Title
        {
            get
            {
                return response1.Caption;
            }
            set
            {
                response1.Caption = value;
            }
        }

        /// <summary>
        /// Reads and writes the lookup's selected keys directly; no filtering or checking is done
        /// here.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<int> SelectedIds
        {
            get
            {
                return response1.SelectedKeys;
            }
            set
            {
                response1.SelectedKeys = value;
            }
        }

        /// <summary>
        /// Hides or shows the whole panel that holds the Default checkbox; IsChecked still works
        /// while it is hidden.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool CheckBoxVisible
        {
            get
            {
                return panelSpecific.Visible;
            }
            set
            {
                panelSpecific.Visible = value;
            }
        }

        /// <summary>
        /// Setting this raises CheckedChanged when the value changes, which enables or disables the
        /// range lookup.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsChecked
        {
            get
            {
                return defaultCheckEdit.Checked;
            }
            set
            {
                defaultCheckEdit.Checked = value;
            }
        }

        /// <summary>
        /// Exposes the selected flag as a plain int so callers need not know which flag enum the
        /// test uses; test types other than the five handled below always read as null.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public int? FlagValue
        {
            get
            {
                int? selectedFlagValue = null;
                TestType currentType = testType;
                // Alpha, Bacterial and Microscopic tests all load the alpha flag list, so the
                // alpha accessor is used.
                if (currentType == TestType.Alpha || currentType == TestType.Bacterial || currentType == TestType.Microscopic)
                {
                    ResultFlagAlpha? resultFlagAlpha = this.AlphaFlag;
                    selectedFlagValue = (resultFlagAlpha != null ? new int?((int)resultFlagAlpha.GetValueOrDefault()) : null);
                }
                else if (currentType == TestType.Qpcr || currentType == TestType.Antibiotics)
                {
                    int? result;
                    // Quantitative Qpcr or Antibiotics tests use cut-off flags, as in
                    // InitializeFlags; any other result type reads the alpha flag.
                    if (resultType == ResultType.Quantitative)
                    {
                        SpecificCutOffFlag? specificCutOffFlag = this.SpecificCutOff;
                        result = (specificCutOffFlag != null ?
                            new int?((int)specificCutOffFlag.GetValueOrDefault()) :
                            null);
                    }
                    else
                    {
                        ResultFlagAlpha? resultFlagAlpha2 = this.AlphaFlag;
                        result = (resultFlagAlpha2 != null ?
                            new int?((int)resultFlagAlpha2.GetValueOrDefault()) :
                            null);
                    }

                    selectedFlagValue = result;
                }

                return selectedFlagValue;
            }
            set
            {
                // Null clears the combo box selection for every test type.
                if (!value.HasValue)
                {
                    resultComboBox.SelectedIndex = -1;
                    return;
                }

                int flagValue = value.Value;
                TestType currentType = testType;
                if (currentType == TestType.Alpha || currentType == TestType.Bacterial || currentType == TestType.Microscopic)
                {
                    // A number that is not a defined ResultFlagAlpha value is ignored and leaves
                    // the current selection unchanged.
                    if (Enum.IsDefined(typeof(ResultFlagAlpha), flagValue))

                    {
                        AlphaFlag = (ResultFlagAlpha)flagValue;
                    }

                    return;
                }

                // For Qpcr and Antibiotics the enum is chosen by result type; a result type that
                // is neither Qualitative nor Quantitative leaves the selection unchanged.
                if (currentType == TestType.Qpcr || currentType == TestType.Antibiotics)
                {
                    if (resultType == ResultType.Qualitative)
                    {
                        if (Enum.IsDefined(typeof(ResultFlagAlpha), flagValue))

                        {
                            AlphaFlag = (ResultFlagAlpha)flagValue;
                        }

                        return;
                    }

                    // Same check as above, but against SpecificCutOffFlag; an undefined number is
                    // ignored.
                    if (resultType == ResultType.Quantitative)
                    {
                        if (Enum.IsDefined(typeof(SpecificCutOffFlag), flagValue))

                        {
                            SpecificCutOff = (SpecificCutOffFlag)flagValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the combo box as a ResultFlagAlpha; meaningful only when LoadAlphaFlags
        /// filled the list.
        /// </summary>
        public ResultFlagAlpha? AlphaFlag
        {
            get
            {
                // A null or empty edit value gives null; otherwise the selected EnumItem's Value
                // is turned into text and parsed back into the enum through EnumHelper.
                return resultComboBox.EditValue == null ||

                       string.IsNullOrEmpty(resultComboBox.EditValue.ToString())

                    ? null
                    : new ResultFlagAlpha?(EnumHelper.StringToValue<ResultFlagAlpha>
                        (((EnumItem)resultComboBox.SelectedItem).Value.ToString()));
            }
            set
            {
                ResultFlagAlpha flag;
                if (value.HasValue)
                {
                    flag = value.Value;
                }
                else
                {
                    resultComboBox.SelectedIndex = -1;
                    return;
                }

                // Items are copied to a list so the scan below works on typed EnumItem entries
                // only.
                List<EnumItem> items =
                    resultComboBox.Properties.Items.OfType<EnumItem>().ToList();
                EnumItem match = null;
                // Entries whose Value is not a ResultFlagAlpha are skipped; if several match, the
                // last one wins.
                items.ForEach(c =>
                {
                    if (!(c.Value is ResultFlagAlpha itemFlag)) return;
                    if (itemFlag == flag)
                        match = c;
                });
                // With no match the previous selection is kept rather than cleared.
                if (match != null)
                    resultComboBox.SelectedItem = match;
            }
        }

        /// <summary>
        /// Same pattern as AlphaFlag, but for SpecificCutOffFlag; meaningful only when
        /// LoadSpecificCutOffFlags filled the list.
        /// </summary>
        public SpecificCutOffFlag? SpecificCutOff
        {
            get
            {
                return resultComboBox.EditValue == null ||

                       string.IsNullOrEmpty(resultComboBox.EditValue.ToString())

                    ? null
                    : new SpecificCutOffFlag?(EnumHelper.StringToValue<SpecificCutOffFlag>

                        (((EnumItem)resultComboBox.SelectedItem).Value.ToString()));
            }
            set
            {
                SpecificCutOffFlag flag;
                if (value.HasValue)
                {
                    flag = value.Value;
                }
                else
                {
                    resultComboBox.SelectedIndex = -1;
                    return;
                }

                List<EnumItem> items =
                    resultComboBox.Properties.Items.OfType<EnumItem>().ToList();
                EnumItem match = null;
                items.ForEach(c =>
                {
                    if (!(c.Value is SpecificCutOffFlag itemFlag)) return;
                    if (itemFlag == flag)
                        match = c;
                });
                if (match != null)
                    resultComboBox.SelectedItem = match;
            }
        }

        /// <summary>
        /// Restores the empty state without reloading data; the loaded ranges and flag list stay in
        /// place.
        /// </summary>
        public void Reset()
        {
            // When the box was checked this fires CheckedChanged, which enables the lookup again
            // before its selection is cleared.
            defaultCheckEdit.Checked = false;
            response1.ClearSelection();
            resultComboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Chooses which range service and DTO type back the lookup; Qpcr and Antibiotics depend on
        /// resultType as well as testType.
        /// </summary>
        private void InitializeRanges()
        {
            switch (testType)
            {
                // Culture, Virology, DnaIsolate, EnrichmentBroth, All and NotApplicable load
                // nothing, so the lookup stays empty and keeps the RequiredVisible value from the
                // designer.
                case TestType.Alpha:
                case TestType.Bacterial:
                    LoadAlphaRanges();
                    break;
                case TestType.Culture:
                case TestType.Virology:
                case TestType.DnaIsolate:
                case TestType.EnrichmentBroth:
                case TestType.All:
                case TestType.NotApplicable:
                    break;
                case TestType.Microscopic:
                    {
                        LoadAlphaMicroRanges();
                        break;
                    }
                case TestType.Qpcr:
                case TestType.Antibiotics:
                    // Qualitative results reuse the alpha ranges; every other result type falls
                    // through to the cut-off ranges.
                    if (resultType == ResultType.Qualitative)
                    {
                        LoadAlphaRanges();
                        break;
                    }

                    LoadSpecificCutOffRanges();

                    break;
                // A TestType value not listed above makes the constructor throw.
                default:
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }
        }

        /// <summary>
        /// Creates the alpha range service, binds its active ranges for this test to the lookup,
        /// then reloads it.
        /// </summary>
        private void LoadAlphaRanges()
        {
            alphaService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClinicalRangeAlphaService>();

            // The filter on testId is composed into the query and applied when the lookup
            // enumerates the source.
            IQueryable<ClinicalRangeAlphaDTO> source = alphaService.GetActives()
                .Where(g => g.TestId == testId);

            // The same resource string is passed as the source key and the value member, so one
            // field both identifies rows and supplies the selected keys.
            response1.WithEditorType(typeof(AlphaRangeForm))
                .BindLookUp<ClinicalRangeAlphaDTO, ClinicalRangeAlphaDTO>(lookUp => lookUp
                        .WithSource(source, null, ResourceStrings.GetString2(82514))
                        .WithDisplayMember(ResourceStrings.GetString2(6419))
                        .WithValueMember(ResourceStrings.GetString2(82514))
                        .AddColumn(r => r.Result, null, null, null, null)
                        .AddColumn(r => r.Flag, null, null, null, null)
                        .AddColumn(r => r.EffectiveDate, null, null, null, null)
                        .AddColumn(r => r.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null),
                    range =>
                    {
                        // The copy keeps only the listed fields; any other property of the new DTO
                        // is left at its default.
                        if (range == null) return null;
                        return new ClinicalRangeAlphaDTO()
                        {
                            Id = range.Id,
                            Result = range.Result,
                            Flag = range.Flag,
                            EffectiveDate = range.EffectiveDate,
                            Active = range.Active
                        };
                    })
                .BindSelection<ClinicalRangeAlphaDTO>(grid => grid
                    .AddColumn(r => r.Result, null, null, null, null)
                    .AddColumn(r => r.Flag, null, null, null, null));

            // Reload comes after all bindings are configured, since the lookup is built from them.
            response1.Reload();

            // Overrides the designer's RequiredVisible of true once ranges are bound.
            response1.RequiredVisible = false;
        }

        /// <summary>
        /// Same binding sequence as LoadAlphaRanges, applied to the micro range service and its
        /// DTO.
        /// </summary>
        private void LoadAlphaMicroRanges()
        {
            alphaMicroService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClinicalRangeAlphaMicroServices>();

            IQueryable<ClinicalRangeAlphaMicroDTO> source = alphaMicroService.GetActives()
                .Where(g => g.TestId == testId);

            response1.WithEditorType(typeof(ClinicalRangeAlphaMicroForm))
                .BindLookUp<ClinicalRangeAlphaMicroDTO, ClinicalRangeAlphaMicroDTO>(lookUp => lookUp
                        .WithSource(source, null, ResourceStrings.GetString2(82514))
                        .WithDisplayMember(ResourceStrings.GetString2(6419))
                        .WithValueMember(ResourceStrings.GetString2(82514))
                        .AddColumn(r => r.Result, null, null, null, null)
                        .AddColumn(r => r.Flag, null, null, null, null)
                        .AddColumn(r => r.EffectiveDate, null, null, null, null)
                        .AddColumn(r => r.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null),
                    range =>
                    {
                        if (range == null) return null;
                        return new ClinicalRangeAlphaMicroDTO()
                        {
                            Id = range.Id,
                            Result = range.Result,
                            Flag = range.Flag,
                            EffectiveDate = range.EffectiveDate,
                            Active = range.Active
                        };
                    })
                .BindSelection<ClinicalRangeAlphaMicroDTO>(grid => grid
                    .AddColumn(r => r.Result, null, null, null, null)
                    .AddColumn(r => r.Flag, null, null, null, null));
            response1.Reload();

            response1.RequiredVisible = false;
        }

        /// <summary>
        /// Binds cut-off ranges, which add Sign, ResultComparer and ReportAs columns and have no
        /// EffectiveDate column.
        /// </summary>
        private void LoadSpecificCutOffRanges()
        {
            // A negative decimalPlaces falls back to 9 places; for example -1 gives 9 and 2 stays
            // 2.
            var places = decimalPlaces >= 0 ? decimalPlaces : 9;
            specificCutOffService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClinicalRangeSpecificCutOffService>();

            IQueryable<ClinicalRangeSpecificCutOffDTO> source = specificCutOffService.GetActives()
                .Where(g => g.TestId == testId);

            response1.WithEditorType(typeof(ClinicalRangeAlphaMicroForm))
                .BindLookUp<ClinicalRangeSpecificCutOffDTO, ClinicalRangeSpecificCutOffDTO>(lookUp => lookUp
                        .WithSource(source, null, ResourceStrings.GetString2(82514))
                        .WithDisplayMember(ResourceStrings.GetString2(6419))
                        .WithValueMember(ResourceStrings.GetString2(82514))
                        .AddColumn(r => r.Sign, null, null, null, null)
                        .AddColumn(r => r.ResultComparer, null, null,
                            comparer => comparer != decimal.Zero
                                ? comparer.ToString(ResourceStrings.GetString2(6448) + places.ToString())
                                : ResourceStrings.GetString2(266474),
                            null)
                        .AddColumn(r => r.Result, null, null, null, null)
                        .AddColumn(r => r.Flag, null, null, null, null)
                        .AddColumn(r => r.ReportAs, null, null, null, null)
                        .AddColumn(r => r.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null),
                    range =>
                    {
                        // Copies the cut-off fields shown in the grid plus Id and Active;
                        // EffectiveDate is not copied.
                        if (range == null) return null;
                        return new ClinicalRangeSpecificCutOffDTO
                        {
                            Id = range.Id,
                            Sign = range.Sign,
                            ResultComparer = range.ResultComparer,
                            Result = range.Result,
                            Flag = range.Flag,
                            ReportAs = range.ReportAs,
                            Active = range.Active,
                        };
                    })
                .BindSelection<ClinicalRangeSpecificCutOffDTO>(grid => grid
                    .AddColumn(r => r.Result, null, null, null, null)
                    .AddColumn(r => r.Flag, null, null, null, null));

            response1.Reload();

            response1.RequiredVisible = false;
        }

        /// <summary>
        /// Follows the same type rules as InitializeRanges, except Microscopic uses the plain alpha
        /// flags here.
        /// </summary>
        private void InitializeFlags()
        {
            switch (testType)
            {
                case TestType.Alpha:
                case TestType.Bacterial:
                    LoadAlphaFlags();
                    break;
                case TestType.Culture:
                case TestType.Virology:
                case TestType.DnaIsolate:
                case TestType.EnrichmentBroth:
                case TestType.All:
                case TestType.NotApplicable:
                    break;
                case TestType.Microscopic:
                    {
                        LoadAlphaFlags();
                        break;
                    }
                case TestType.Qpcr:
                case TestType.Antibiotics:
                    // Quantitative gets cut-off flags; every other result type gets alpha flags,
                    // matching the FlagValue getter.
                    if (resultType == ResultType.Quantitative)
                    {
                        LoadSpecificCutOffFlags();
                        break;
                    }

                    LoadAlphaFlags();

                    break;
                default:
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }
        }

        /// <summary>
        /// Fills the combo box with every ResultFlagAlpha except Unspecified, each shown through
        /// EnumHelper's text for the value.
        /// </summary>
        private void LoadAlphaFlags()
        {
            List<EnumItem> alphaItems =
                Enum.GetValues(typeof(ResultFlagAlpha)).Cast<ResultFlagAlpha>().Where(c => c != ResultFlagAlpha.Unspecified)
                    .Select(flag => new
                        EnumItem(EnumHelper.ValueToString<ResultFlagAlpha>(flag, true), flag))
                    .ToList();

            // Upper casing applies to the combo box's text display.
            resultComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            resultComboBox.Properties.Items.AddRange(alphaItems);
            // The empty entry is inserted after AddRange so it ends up first, giving the user a
            // way back to no flag.
            resultComboBox.Properties.Items.Insert(0, new EnumItem(string.Empty));
        }

        /// <summary>
        /// Same as LoadAlphaFlags, for every SpecificCutOffFlag except Default.
        /// </summary>
        private void LoadSpecificCutOffFlags()
        {
            List<EnumItem> cutOffItems =
                Enum.GetValues(typeof(SpecificCutOffFlag)).Cast<SpecificCutOffFlag>()
                    .Where(c => c != SpecificCutOffFlag.Default)
                    .Select(flag => new
                        EnumItem(EnumHelper.ValueToString<SpecificCutOffFlag>(flag, true), flag))
                    .ToList();
            resultComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            resultComboBox.Properties.Items.AddRange(cutOffItems);
            resultComboBox.Properties.Items.Insert(0, new EnumItem(string.Empty));
        }

        /// <summary>
        /// A checked Default box disables the range lookup and an unchecked one enables it; the
        /// current selection is left as it is.
        /// </summary>
        private void DefaultCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            response1.Enabled = !defaultCheckEdit.Checked;
        }
    }
}
