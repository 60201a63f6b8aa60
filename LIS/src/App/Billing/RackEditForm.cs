/*
 * Builds the rack editor on the shared entity-edit base. The constructor makes one fluent call to
 * LoadEntities, and that chain registers several lambdas. One copies a rack DTO into the controls
 * and another copies the controls back into it. A third blanks every control, and a fourth flags
 * missing or out-of-range input. The chain also binds code, name and description to their controls
 * and sets up the multi-select grid columns. The two slot spinners are not bound, so they are only
 * moved to and from the DTO by the hand-written lambdas.
 */
using System;
using DevExpress.XtraEditors;
using LIS.Express.Forms.SpecimenStorage;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry12))]
    internal partial class RackEditForm : EntityEditForm
    {
        public RackEditForm()
        {
            // InitializeComponent must run first because the control arrays and lambdas below
            // capture the designer-created controls, which are still null before this call.
            InitializeComponent();

            LoadEntities<MIVITIX.Core.DataTransferObjects.SpecimenStorage.RackDTO, RackDTO, RackDTO>(editor =>
                editor.AddSearchControls(new Control[] { NameEdit })
                    .AddSaved(bindedGroup =>
                    {
                        // The row-slot spinner shows ColSlots and the column-slot spinner shows
                        // RowSlots. The write-back lambda uses the same pairing, so a value
                        // round-trips unchanged.
                        NameEdit.Text = bindedGroup.Code;
                        _maskTextBoxName.Text = bindedGroup.Name;
                        _spinControlRowSlots.Value = bindedGroup.ColSlots;
                        _spinControlColSlots.Value = bindedGroup.RowSlots;
                        _textBoxDescription.DocumentText = bindedGroup.Description;
                    })
                    .AddValueChanged((bindedGroup, isNew) =>
                    {
                        // Values are trimmed before storing, so "  A1 " is saved as "A1".
                        bindedGroup.Code = NameEdit.Text.Trim();
                        bindedGroup.Name = _maskTextBoxName.Text.Trim();
                        // The cast truncates any fractional part of the decimal spinner value, so
                        // 2.7 would be stored as 2.
                        bindedGroup.ColSlots = (int)_spinControlRowSlots.Value;
                        bindedGroup.RowSlots = (int)_spinControlColSlots.Value;
                        bindedGroup.Description = _textBoxDescription.DocumentText.Trim();
                    })
                    .AddValidating((sender, args) =>
                    {
                        // Blanks every editor; the spinners are set to 0, which is below their
                        // designer MinValue of 1.
                        NameEdit.ClearText();
                        _maskTextBoxName.ClearText();
                        _spinControlRowSlots.Value = 0;
                        _spinControlColSlots.Value = 0; 
                        _textBoxDescription.DocumentText = string.Empty;
                    }, true)
                    .AddLoaded(readControlsOutcome =>
                    {
                        // The ?. and Trim make null text and whitespace-only text both count as
                        // empty. No check returns early, so every faulty field is marked and
                        // HasErrors is set in a single pass.
                        if (string.IsNullOrEmpty(NameEdit.Text?.Trim()))
                        {
                            SetFieldError(NameEdit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                            readControlsOutcome.HasErrors = true;
                        }

                        #region Name

                        if (string.IsNullOrEmpty(_maskTextBoxName.Text?.Trim()))
                        {
                            SetFieldError(_maskTextBoxName, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                            readControlsOutcome.HasErrors = true;
                        }

                        #endregion

                        #region Col Slots
                        // Accepts 1 to 1000 inclusive, the same bounds the designer gives the
                        // spinner as MinValue and MaxValue.
                        if (_spinControlRowSlots.Value > 1000 || _spinControlRowSlots.Value < 1)
                        {
                            SetFieldError(_spinControlRowSlots, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                            readControlsOutcome.HasErrors = true;
                        }
                        #endregion

                        #region Row Slots
                        if (_spinControlColSlots.Value>1000 || _spinControlColSlots.Value<1)
                        {
                            SetFieldError(_spinControlColSlots, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                            readControlsOutcome.HasErrors = true;
                        }

                        #endregion
                    })
                    .BindControl(r => r.Code, NameEdit, e => e.Text, null)
                    .BindControl(r => r.Name, _maskTextBoxName, e => e.Text, null)
                    .BindControl(r => r.Description, _textBoxDescription, e => e.DocumentText, null)
                    .AddViewControls(new Control[] { NameEdit, _textBoxDescription, _maskTextBoxName })
                    .AddSearchControls(new Control[] { _spinControlRowSlots, _spinControlColSlots })
                    .AddGridLoaded(gridController =>
                        gridController.WithMultiSelect(true)
                            .AddColumn(r => r.Code, null, null, null, null, false, Priority2.None, null, false)
                            .AddColumn(r => r.Name, null, null, null, null, false, Priority2.None, null, false)
                            .AddColumn(r => r.Description, null, null, null, null, false, Priority2.None, null, false)
                            .AddColumn(r => r.StatusFormatted, column => column.WithCaption(""), null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }
    }
}
