/*
 * Edits one billing reflex rule through four inputs: an override checkbox, a rule type from a
 * fixed set, a result or cut-off flag, and a number. The constructor stores the decimal places and
 * result type, then fills the rule list, sets the number mask and fills the flag list. The result
 * type set there decides whether the single flag combo box holds ResultFlagNumeric or
 * SpecificCutOffFlag items, and CutOffValue reads and writes through whichever one matches. Each
 * list starts with a blank item at index 0, and a null value clears a combo box with SelectedIndex
 * -1.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls;

namespace App.Billing
{
    internal partial class ReflexRuleSettingsControl : ExpressControlBase
    {
        /// <summary>
        /// Precision for the number editor; a negative value falls back to nine places in
        /// ConfigureNumberMask.
        /// </summary>
        private readonly int _decimalPlaces;
        /// <summary>
        /// Fixed at construction; it decides which flag list LoadFlags fills and which flag
        /// property CutOffValue uses, so values written later must be of the matching kind.
        /// </summary>
        private readonly ResultType _resultType;

        public ReflexRuleSettingsControl(int decimalPlaces, ResultType resultType)
        {
            InitializeComponent();

            // When DesignMode is true the fields keep their defaults and no list is filled, so the
            // combo boxes stay empty.
            if (DesignMode)
            {
                return;
            }

            _decimalPlaces = decimalPlaces;
            _resultType = resultType;

            // Runs only after both fields are set, because LoadFlags and ConfigureNumberMask read
            // them.
            InitializeControls();
        }

        /// <summary>
        /// When this changes the checked state, CheckedChanged fires and enables or disables the
        /// other three editors.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool Override
        {
            get { return overrideCheckEdit.Checked; }
            set { overrideCheckEdit.Checked = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(false)]
        public ReflexRuleType? ReflexRuleValue
        {
            get
            {
                // No selection, or a selection whose text is empty, reads as null rather than as a
                // rule.
                if (reflexRuleComboBox.EditValue == null ||
                    string.IsNullOrEmpty(reflexRuleComboBox.EditValue.ToString()))
                {
                    return null;
                }

                // Items store the rule's ValueToString(true) text as their value, so that text is
                // converted back to a ReflexRuleType here.
                return ((EnumItem) reflexRuleComboBox.SelectedItem).Value.ToString()
                    .StringToValue<ReflexRuleType>();
            }

            set
            {
                if (value == null)
                {
                    reflexRuleComboBox.SelectedIndex = -1;
                    return;
                }

                var items = reflexRuleComboBox.Properties.Items
                    .OfType<EnumItem>().ToList();
                var targetValueText = value.Value.ValueToString(true);
                EnumItem matchedItem = null;

                // Scans every item, skips items whose value text is empty, and keeps the last one
                // whose text equals the target. If nothing matches, the current selection is left
                // as it was.
                items.ForEach(item =>
                {
                    if (string.IsNullOrEmpty(item.Value.ToString()))
                    {
                        return;
                    }

                    if (targetValueText.Equals(item.Value
                        .ToString()))
                    {
                        matchedItem = item;
                    }
                });

                if (matchedItem != null)
                {
                    reflexRuleComboBox.SelectedItem = matchedItem;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(false)]
        public int? CutOffValue
        {
            get
            {
                // Returns the selected flag as its integer value, read through the property that
                // matches the list LoadFlags filled.
                if (_resultType == ResultType.SpecificCutOff)
                {
                    return (int?) SpecificCutOff;
                }

                return (int? ) ResultFlag;
            }

            set
            {
                if (value == null)
                {
                    flagComboBox.SelectedIndex = -1;
                    return;
                }

                var number = value.Value;

                // Numbers the enum does not define are ignored. In SpecificCutOff mode, a number
                // defined only in ResultFlagNumeric reaches the ResultFlag setter. That setter
                // finds no ResultFlagNumeric item in the list, so the selection stays unchanged.
                if (_resultType == ResultType.SpecificCutOff &&
                    Enum.IsDefined(typeof(SpecificCutOffFlag), number))
                {
                    SpecificCutOff = (SpecificCutOffFlag)number;
                }
                else if (Enum.IsDefined(typeof(ResultFlagNumeric), number))
                {
                    ResultFlag = (ResultFlagNumeric)number;
                }
            }
        }

        /// <summary>
        /// ResultFlag and SpecificCutOff share flagComboBox; only the one that matches _resultType
        /// finds items of its type to select.
        /// </summary>
        public ResultFlagNumeric? ResultFlag
        {
            get
            {
                if (flagComboBox.EditValue == null ||
                    string.IsNullOrEmpty(flagComboBox.EditValue.ToString()))
                {
                    return null;
                }

                // Item values here are the enum values themselves, so their ToString text is
                // converted back through StringToValue.
                return ((EnumItem) flagComboBox.SelectedItem).Value
                    .ToString()
                    .StringToValue<ResultFlagNumeric>();
            }

            set
            {
                if (value == null)
                {
                    flagComboBox.SelectedIndex = -1;
                    return;
                }

                var targetFlag = value.Value;
                var items = flagComboBox
                    .Properties
                    .Items.OfType<EnumItem>()
                    .ToList();

                EnumItem matchedItem = null;

                // Matches by typed enum equality rather than by text. The last matching item wins,
                // and if nothing matches the selection is unchanged.
                items.ForEach(item =>
                {
                    if (item.Value is ResultFlagNumeric &&
                        (ResultFlagNumeric)item.Value == targetFlag)
                    {
                        matchedItem = item;
                    }
                });

                if (matchedItem != null)
                {
                    flagComboBox.SelectedItem = matchedItem;
                }
            }
        }

        public SpecificCutOffFlag? SpecificCutOff
        {
            get
            {
                if (flagComboBox.EditValue == null ||
                    string.IsNullOrEmpty(flagComboBox.EditValue.ToString()))
                {
                    return null;
                }

                return ((EnumItem) flagComboBox.SelectedItem).Value
                    .ToString()
                    .StringToValue<SpecificCutOffFlag>();
            }

            set
            {
                if (value == null)
                {
                    flagComboBox.SelectedIndex = -1;
                    return;
                }

                var targetCutOff = value.Value;
                var items = flagComboBox
                    .Properties
                    .Items.OfType<EnumItem>()
                    .ToList();

                EnumItem matchedItem = null;

                // Same matching as ResultFlag. Setting Default finds no item, because
                // LoadSpecificCutOffFlags leaves Default out.
                items.ForEach(item =>
                {
                    if (item.Value is SpecificCutOffFlag &&
                        (SpecificCutOffFlag)item.Value == targetCutOff)
                    {
                        matchedItem = item;
                    }
                });

                if (matchedItem != null)
                {
                    flagComboBox.SelectedItem = matchedItem;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(false)]
        public decimal Number
        {
            get { return numberSpinEdit.Value; }
            set { numberSpinEdit.Value = value; }
        }

        public void ResetValues()
        {
            overrideCheckEdit.Checked = false;
            reflexRuleComboBox.SelectedIndex = -1;
            flagComboBox.SelectedIndex = -1;
            // If the override was checked, unchecking it raises CheckedChanged, which re-enables
            // the editors. The number goes to the editor's configured minimum.
            numberSpinEdit.Value = numberSpinEdit.Properties.MinValue;
        }

        private void InitializeControls()
        {
            LoadReflexRules();
            ConfigureNumberMask();
            LoadFlags();
        }

        private void ConfigureNumberMask()
        {
            // Example: decimalPlaces 2 gives the mask n2, and -1 gives n9. This numeric mask
            // replaces the regex mask set in InitializeComponent.
            var precision = _decimalPlaces >= 0
                ? _decimalPlaces
                : 9;
            numberSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            numberSpinEdit.Properties.Mask.EditMask = "n" + precision;
            // The shown value is formatted with the same precision as the edit mask.
            numberSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
        }

        private void LoadReflexRules()
        {
            var ruleTypes = Enum.GetValues(typeof(ReflexRuleType)).Cast<ReflexRuleType>();

            // Only these five rule types are offered. Each item shows the display name and stores
            // the ValueToString(true) text that the ReflexRuleValue setter compares against.
            var items = ruleTypes.Where(rule => rule == ReflexRuleType.Rerun ||
                                                rule == ReflexRuleType.Dilution ||
                                                rule == ReflexRuleType.AddTest ||
                                                rule == ReflexRuleType.Confirmation ||
                                                rule == ReflexRuleType.Cancellation)
                .Select(rule =>
                    new EnumItem(rule.GetDisplayName(),
                        rule.ValueToString(true)))
                .ToList();

            reflexRuleComboBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            reflexRuleComboBox.Properties.Items.AddRange(items);
            // The blank entry at index 0 gives the user a way to pick no rule; SelectedIndex -1
            // clears the box without selecting it.
            reflexRuleComboBox.Properties.Items.Insert(0, new EnumItem(string.Empty));
        }

        private void LoadFlags()
        {
            // Called once from the constructor; a second call would add every item again.
            if (_resultType ==
                ResultType.SpecificCutOff)
            {
                LoadSpecificCutOffFlags();
                return;
            }

            LoadResultFlags();
        }

        private void LoadResultFlags()
        {
            var resultFlags = Enum.GetValues(typeof(ResultFlagNumeric))
                .Cast<ResultFlagNumeric>();

            // Each item shows the ValueToString(true) text but keeps the enum value itself, which
            // the ResultFlag setter matches by type.
            var items = resultFlags
                .Select(flag =>
                new EnumItem(flag.ValueToString(true),
                    flag))
                .ToList();

            flagComboBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            flagComboBox.Properties.Items.AddRange(items);
            flagComboBox.Properties.Items.Insert(0, new EnumItem(string.Empty));
        }

        private void LoadSpecificCutOffFlags()
        {
            var cutOffFlags = Enum.GetValues(typeof(SpecificCutOffFlag)).Cast<SpecificCutOffFlag>();

            var items = cutOffFlags
                .Where(flag => flag != SpecificCutOffFlag.Default)
                .Select(flag =>
                    new EnumItem(flag.ValueToString(true),
                        flag))
                .ToList();

            flagComboBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            flagComboBox.Properties.Items.AddRange(items);
            flagComboBox.Properties.Items.Insert(0, new EnumItem(string.Empty));
        }

        private void overrideCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The rule, flag and number editors are enabled only while the override is unchecked.
            reflexRuleComboBox.Enabled = !overrideCheckEdit.Checked;
            flagComboBox.Enabled = !overrideCheckEdit.Checked;
            numberSpinEdit.Enabled = !overrideCheckEdit.Checked;
        }

    }
}
