/*
 * Hosts one DevExpress TextEdit that fills the control and passes its text, enabled state, casing,
 * disabled colour and mask settings straight through as properties of this control. Key-up,
 * text-changed and validating notifications from the inner editor are raised again as this
 * control's own events. InitializeComponent builds the editor and the validation provider, and the
 * constructor then hooks the remaining events and sets the error icon alignment. Two
 * regular-expression constants are exposed for callers, and two methods return pattern text.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using LIS.Express.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    internal class MaskedTextEditor : ExpressControlBase
    {
        public const string EmailPattern = "((([0-9a-zA-Z_%-])+[.])+|([0-9a-zA-Z_%-])+)+@((([0-9a-zA-Z_-])+[.])+|([0-9a-zA-Z_-])+)+";

        public const string PhonePattern = "(\\d ?\\d ?\\d ?) \\d\\d\\d \\d\\d\\d\\d";

        private IContainer components;

        private TextEdit textEdit;

        private DXValidationProvider validationProvider;

        [Localizable(false)]
        public override string Text
        {
            get
            {
                return textEdit.Text;
            }
            set
            {
                // A null value is stored as an empty string, so the getter never returns null
                // after a set.
                textEdit.Text = value ?? string.Empty;
            }
        }

        public bool EditorEnabled
        {
            get
            {
                return textEdit.Enabled;
            }
            set
            {
                textEdit.Enabled = value;
            }
        }

        [DefaultValue(typeof(Color), "0xFF0000")]
        [Browsable(true)]
        public Color DisabledForeColor
        {
            get
            {
                return textEdit.Properties.AppearanceDisabled.ForeColor;
            }
            set
            {
                textEdit.Properties.AppearanceDisabled.ForeColor = value;
            }
        }

        [DefaultValue(CharacterCasing.Upper)]
        [Browsable(true)]
        public CharacterCasing InputCasing
        {
            get
            {
                return textEdit.Properties.CharacterCasing;
            }
            set
            {
                textEdit.Properties.CharacterCasing = value;
            }
        }

        [Browsable(true)]
        public MaskType MaskKind
        {
            get
            {
                return textEdit.Properties.Mask.MaskType;
            }
            set
            {
                // Only two cases change the editor. Numeric sets a numeric mask with a fixed
                // phone-style edit mask, which is also used as the display format. RegEx sets only
                // the mask type and keeps whatever EditMask already holds. None and any other
                // value return without change, so the getter still reports the previous mask type.
                MaskType maskType = value;
                MaskType requestedMaskType = maskType;
                if (requestedMaskType != MaskType.None)
                {
                    if (requestedMaskType != MaskType.Numeric)
                    {
                        if (requestedMaskType == MaskType.RegEx)
                        {
                            textEdit.Properties.Mask.MaskType = MaskType.RegEx;
                        }
                        return;
                    }
                    textEdit.Properties.Mask.MaskType = MaskType.Numeric;
                    textEdit.Properties.Mask.EditMask = "\\(000\\) 000\\-0000";
                    textEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                }
            }
        }

        [Browsable(true)]
        public string EditMask
        {
            get
            {
                return textEdit.Properties.Mask.EditMask;
            }
            set
            {
                textEdit.Properties.Mask.EditMask = value;
            }
        }

        [Browsable(true)]
        public bool ShowPlaceHolderChars
        {
            get
            {
                return textEdit.Properties.Mask.ShowPlaceHolders;
            }
            set
            {
                textEdit.Properties.Mask.ShowPlaceHolders = value;
            }
        }

        public event KeyEventHandler EditorKeyUp;

        private void TextEditKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The handler is copied to a local first, so it cannot become null between the check
            // and the call.
            KeyEventHandler keyEventHandler = EditorKeyUp;
            if (keyEventHandler != null)
            {
                // The new args are built from KeyCode only, so subscribers never see modifier
                // flags. Setting Handled on these args does not reach the inner editor's args.
                keyEventHandler(sender, new System.Windows.Forms.KeyEventArgs(e.KeyCode));
            }
        }

        public string GetValidationMessage()
        {
            // Returns the EmailPattern constant itself, not separate message text.
            return EmailPattern;
        }

        public string GetMaskMessage()
        {
            // This literal is identical to PhonePattern.
            return "(\\d ?\\d ?\\d ?) \\d\\d\\d \\d\\d\\d\\d";
        }

        public event CancelEventHandler EditorValidating;

        private void TextEditValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CancelEventHandler cancelEventHandler = EditorValidating;
            if (cancelEventHandler != null)
            {
                // The same args object is passed on, so a subscriber that sets Cancel cancels
                // validation of the inner editor.
                cancelEventHandler(sender, e);
            }
        }

        public event EventHandler EditorTextChanged;

        private void TextEditTextChanged(object sender, System.EventArgs e)
        {
            EditorTextChanged?.Invoke(sender, e);
        }

        public MaskedTextEditor()
        {
            InitializeComponent();
            // These hooks need textEdit and validationProvider, which exist only after
            // InitializeComponent; KeyUp is hooked inside InitializeComponent instead.
            textEdit.TextChanged += new EventHandler(TextEditTextChanged);
            textEdit.Validating += new CancelEventHandler(TextEditValidating);
            validationProvider.SetIconAlignment(textEdit, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
        }

        public void ClearText()
        {
            // The prior enabled state is saved so that it can be restored after the clear. Callers
            // then see only the text change.
            bool enabled = EditorEnabled;
            bool wasEnabled = enabled;
            if (!wasEnabled)
            {
                EditorEnabled = true;
            }
            textEdit.Text = string.Empty;
            if (!wasEnabled)
            {
                EditorEnabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns the validation provider, so disposing it also releases the
                // provider.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default casing to Upper, which matches the DefaultValue on InputCasing. The
        /// BeginInit and EndInit calls bracket the property setup of the editor and the provider.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            textEdit = new TextEdit();
            validationProvider = new DXValidationProvider(components);
            ((System.ComponentModel.ISupportInitialize)textEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)validationProvider).BeginInit();
            SuspendLayout();
            textEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            textEdit.Location = new System.Drawing.Point(0, 0);
            textEdit.Name = "m_text_ctl";
            textEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            textEdit.Size = new System.Drawing.Size(156, 20);
            textEdit.TabIndex = 0;
            textEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(TextEditKeyUp);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(textEdit);
            base.Name = "ControlBase_Test";
            base.Size = new System.Drawing.Size(156, 20);
            ((System.ComponentModel.ISupportInitialize)textEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)validationProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
