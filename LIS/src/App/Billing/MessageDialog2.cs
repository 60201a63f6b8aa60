/*
 * Shows a message dialog with a caption, an icon and a message loaded into a read-only rich edit
 * control, plus up to three buttons whose roles come from a MessageBoxButtons layout. The
 * constructor picks a default result for the layout, then places, shows and labels the buttons
 * from a per-layout map, and can attach a callback to the middle button. Button_Click looks the
 * clicked button up in the same map to update the stored result, and ShowOwnedDialog returns that
 * stored result. The constructors must run in chained order so that the buttons exist before the
 * map is built.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;

namespace App.Billing
{
    /// <summary>
    /// The caller's answer is kept in a field separate from the form's DialogResult, because the
    /// designer gives each button one fixed DialogResult that does not follow the layout.
    /// </summary>
    internal class MessageDialog2 : ScannerForm
    {
        /// <summary>
        /// For each layout, which buttons take part and what each one returns. It is built once per
        /// instance in the parameterless constructor and read by SetupButtons and Button_Click.
        /// </summary>
        private Dictionary<MessageBoxButtons, Dictionary<SimpleButton, DialogResult>> buttonResults;
        /// <summary>
        /// The layout passed to the constructor. Button_Click uses it to pick which map to look the
        /// clicked button up in.
        /// </summary>
        private MessageBoxButtons buttons;
        /// <summary>
        /// Value returned by ShowOwnedDialog: the layout's default until a mapped button is
        /// clicked, then that button's mapped result.
        /// </summary>
        private DialogResult result;
        /// <summary>
        /// Optional callback, run with noActionArgs on each middle button click. Dispose clears
        /// both.
        /// </summary>
        private Action<IEnumerable<int>> noAction;
        private IEnumerable<int> noActionArgs;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl buttonsPanel;
        private DevExpress.XtraEditors.SimpleButton rightButton;
        private DevExpress.XtraEditors.SimpleButton middleButton;
        private DevExpress.XtraEditors.SimpleButton leftButton;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private DevExpress.XtraEditors.CheckEdit dontAskAgainCheckEdit;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.PanelControl messagePanel;
        private DevExpress.XtraRichEdit.RichEditControl messageRichEdit;

        #region Public Interface        
        /// <summary>
        /// result starts as the choice that counts when the dialog closes without a mapped button
        /// click: OK, Cancel, Abort or No. RetryCancel has no case and stays DialogResult.None.
        /// </summary>
        public MessageDialog2(string caption, string message, MessageBoxButtons messageButtons, Icon icon, string leftButtonText = "", string middleButtonText = "", string rightButtonText = "", Action<IEnumerable<int>> onNo = null, IEnumerable<int> onNoArgs = null, SwitchState switchState = SwitchState.Off) : this()
        {
            this.buttons = messageButtons;
            switch (messageButtons)
            {
                case MessageBoxButtons.OKCancel:
                    result = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.OK:
                    result = DialogResult.OK;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    result = DialogResult.Abort;
                    break;
                case MessageBoxButtons.YesNo:
                    result = DialogResult.No;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    result = DialogResult.Cancel;
                    break;
            }

            // Runs before SetupButtons. It only moves and sizes the buttons, and SetupButtons then
            // decides which of them are visible.
            ApplyButtonLayout(switchState);

            // Button texts are set here first, so the non-empty custom texts below must come after
            // to override them.
            SetupButtons(messageButtons);
            // Null and empty texts both count as no override, so a caller cannot blank a button's
            // text this way.
            if (!string.IsNullOrEmpty(leftButtonText)) { leftButton.Text = leftButtonText; }
            if (!string.IsNullOrEmpty(middleButtonText)) { middleButton.Text = middleButtonText; }
            if (!string.IsNullOrEmpty(rightButtonText)) { rightButton.Text = rightButtonText; }

            // Icons larger than 32 px in either dimension are scaled down to 32x32. Smaller icons
            // are drawn at their own size.
            if (icon.Size.Height > 32 || icon.Size.Width > 32)
            {
                var resizedIcon =
                    ResizeIcon(icon);
                this.iconPictureBox.Image = resizedIcon.ToBitmap();
            }
            else
            {
                iconPictureBox.Image = icon.ToBitmap();
            }

            this.Text = caption;

            // The message is read as UTF-8 bytes and its format is detected, so both plain text
            // and formatted markup that the detector recognises can be shown.
            var messageStream =
                new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(message));

            // The detector reads the stream to guess the format, and LoadDocument is then given
            // the same stream together with that format.
            var format =
            messageRichEdit.GetService<IFormatDetectorService>()
                .DetectFormat(messageStream);
            var loaded =
                messageRichEdit.LoadDocument(messageStream,
                    format);
            // Supplying a callback always shows the middle button, even in layouts whose map
            // leaves it out, such as OK.
            if (onNo != null)
            {
                // The arguments are stored as given, null included, and passed unchanged to the
                // callback.
                noAction = onNo;
                noActionArgs = onNoArgs;
                middleButton.Visible = true;
            }
        }

        /// <summary>
        /// The main constructor runs this one first through this(), so the map is ready before
        /// SetupButtons reads it.
        /// </summary>
        public MessageDialog2()
        {
            // Must run before the map is built. The map keys are the button instances created
            // here, and null keys would make the Dictionary initializer throw
            // ArgumentNullException.
            InitializeComponent();
            // Button roles for each MessageBoxButtons layout. rightButton always ends the layout:
            // Cancel, OK or No.
            buttonResults = new Dictionary<MessageBoxButtons, Dictionary<SimpleButton, DialogResult>>
            {
                {
                    MessageBoxButtons.AbortRetryIgnore, new Dictionary<SimpleButton, DialogResult>
                    {
                        { leftButton, DialogResult.Abort },
                        { middleButton, DialogResult.Retry },
                        { rightButton, DialogResult.Cancel }
                    }
                },
                {
                    MessageBoxButtons.OK, new Dictionary<SimpleButton, DialogResult>
                    {
                        { rightButton, DialogResult.OK }
                    }
                },
                {
                    MessageBoxButtons.OKCancel, new Dictionary<SimpleButton, DialogResult>
                    {
                        { middleButton, DialogResult.OK },
                        { rightButton, DialogResult.Cancel }
                    }
                },
                {
                    MessageBoxButtons.RetryCancel, new Dictionary<SimpleButton, DialogResult>
                    {
                        { middleButton, DialogResult.Retry },
                        { rightButton, DialogResult.Cancel }
                    }
                },
                {
                    MessageBoxButtons.YesNo, new Dictionary<SimpleButton, DialogResult>
                    {
                        { middleButton, DialogResult.Yes },
                        { rightButton, DialogResult.No }
                    }
                },
                {
                    MessageBoxButtons.YesNoCancel, new Dictionary<SimpleButton, DialogResult>
                    {
                        { leftButton, DialogResult.Yes },
                        { middleButton, DialogResult.No },
                        { rightButton, DialogResult.Cancel }
                    }
                }
            };
        }

        /// <summary>
        /// Both check box properties pass straight through to the control, which
        /// InitializeComponent hides by default. They can be set before the dialog is shown and
        /// read afterwards.
        /// </summary>
        public bool CheckBoxVisible
        {
            get => dontAskAgainCheckEdit.Visible;
            set => dontAskAgainCheckEdit.Visible = value;
        }
        public bool CheckBoxChecked
        {
            get => dontAskAgainCheckEdit.Checked;
            set => dontAskAgainCheckEdit.Checked = value;
        }
        #endregion        

        #region Private Methods        
        /// <summary>
        /// Only SwitchState.On widens the buttons. They stay right-aligned with 6 px gaps: 436 +
        /// 118 = 554, the same right edge as the designer's 465 + 89. Each next button starts 124
        /// px further left.
        /// </summary>
        void ApplyButtonLayout(SwitchState switchState)
        {
            if (switchState != SwitchState.On) return;

            rightButton.Size = new System.Drawing.Size(118, 26);
            rightButton.Location = new System.Drawing.Point(436, 15);

            middleButton.Size = new System.Drawing.Size(118, 26);
            middleButton.Location = new System.Drawing.Point(312, 15);

            leftButton.Size = new System.Drawing.Size(118, 26);
            leftButton.Location = new System.Drawing.Point(188, 15);
        }

        /// <summary>
        /// Grows the form by however far contentHeight exceeds 60 and never shrinks it. A value of
        /// 100 adds 40 px; a value of 60 or less changes nothing.
        /// </summary>
        private void AdjustHeight(int contentHeight)
        {
            if (contentHeight > 60)
                this.Height += contentHeight - 60;
        }        

        /// <summary>
        /// The source is stretched into a fixed 32x32 square, so a non-square icon loses its aspect
        /// ratio.
        /// </summary>
        Icon ResizeIcon(Icon sourceIcon)
        {
            Size targetSize = new Size(32, 32);
            // new Bitmap(32, 32) is 32-bit ARGB with every pixel transparent, so any area the
            // drawn icon leaves uncovered stays transparent.
            var bitmap = new Bitmap(32, 32);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.
        InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(sourceIcon.ToBitmap(),
                    new Rectangle(Point.Empty, targetSize));
            }
            return Icon.FromHandle(bitmap.GetHicon());
        }
        #endregion

        /// <summary>
        /// Sealed so that setting Text in the constructor cannot reach an override in a derived
        /// class.
        /// </summary>
        public override sealed string Text { get => base.Text; set => base.Text = value; }

        /// <summary>
        /// Returns the result field once WinFormsHelpers.ShowDialogTracked returns. For example, in
        /// AbortRetryIgnore a middle click sets result to Retry even though the designer gives that
        /// button DialogResult.No, and Retry is what the caller gets.
        /// </summary>
        public DialogResult ShowOwnedDialog(Form owner)
        {
            WinFormsHelpers.ShowDialogTracked(this, owner);
            return result;
        }

        /// <summary>
        /// Each mapped button is shown with its DialogResult name as text, for example "Retry".
        /// Buttons not in the map keep the hidden state set in InitializeComponent.
        /// </summary>
        void SetupButtons(MessageBoxButtons messageButtons)
        {
            // Throws KeyNotFoundException for a MessageBoxButtons value that has no entry in
            // buttonResults.
            var buttonMap = buttonResults[messageButtons];

            // Tab indices are numbered 0, 1, 2 in the order the map's keys are enumerated. They
            // replace the designer's indices, in which rightButton is 0.
            var tabIndex = 0;
            foreach (var button in buttonMap.Keys)
            {
                //Set Button Visible
                button.Visible = true;
                //Set Button Text
                button.Text = buttonMap[button].ToString();
                button.TabIndex = tabIndex++;
            }
        }

        /// <summary>
        /// Only clicks on buttons in the current layout's map change result. ShowOwnedDialog
        /// returns this field, not the form's DialogResult.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // Only SimpleButton senders are handled; any other sender is ignored.
            var button = (sender as SimpleButton);
            if (button != null)
            {
                // A button outside the layout's map leaves result unchanged. An example is
                // middleButton when a callback shows it in the OK layout.
                if (buttonResults[buttons].ContainsKey(button))
                {
                    result =
                        buttonResults[buttons][button];
                }

                // Only middleButton has the "No" tag, so the callback runs on every middle click,
                // whatever the layout maps it to. In OKCancel that is the OK button.
                var tag = (string)button.Tag;
                if (tag == "No")
                {
                    noAction?.Invoke(noActionArgs);
                }
            }
        }


        /// <summary>
        /// Clearing the map and callback drops the references to the buttons and the caller's
        /// delegate and arguments.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Null-conditional because a second Dispose call finds buttonResults already null.
            buttonResults?.Clear();
            buttonResults = null;
            noAction = null;
            noActionArgs = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: all three buttons start hidden and are 89 px wide, at x 465, 370 and
        /// 275, which is 95 px apart. Each has a fixed DialogResult and its Click wired to
        /// Button_Click, and middleButton carries the "No" tag that Button_Click checks. The
        /// message control is read-only with both scrollbars hidden.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialog2));
            this.buttonsPanel = new DevExpress.XtraEditors.PanelControl();
            this.dontAskAgainCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.rightButton = new DevExpress.XtraEditors.SimpleButton();
            this.middleButton = new DevExpress.XtraEditors.SimpleButton();
            this.leftButton = new DevExpress.XtraEditors.SimpleButton();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.messagePanel = new DevExpress.XtraEditors.PanelControl();
            this.messageRichEdit = new DevExpress.XtraRichEdit.RichEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
            this.buttonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dontAskAgainCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.messagePanel)).BeginInit();
            this.messagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(561, 4);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonsPanel.Controls.Add(this.dontAskAgainCheckEdit);
            this.buttonsPanel.Controls.Add(this.rightButton);
            this.buttonsPanel.Controls.Add(this.middleButton);
            this.buttonsPanel.Controls.Add(this.leftButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 97);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(561, 52);
            this.buttonsPanel.TabIndex = 4;
            // 
            // dontAskAgainCheckEdit
            // 
            this.dontAskAgainCheckEdit.Location = new System.Drawing.Point(5, 18);
            this.dontAskAgainCheckEdit.Name = "dontAskAgainCheckEdit";
            this.dontAskAgainCheckEdit.Properties.Caption = "BWB";
            this.dontAskAgainCheckEdit.Size = new System.Drawing.Size(149, 19);
            this.dontAskAgainCheckEdit.TabIndex = 3;
            this.dontAskAgainCheckEdit.Visible = false;
            // 
            // rightButton
            // 
            this.rightButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.rightButton.Location = new System.Drawing.Point(465, 15);
            this.rightButton.Name = "rightButton";
            this.rightButton.Size = new System.Drawing.Size(89, 26);
            this.rightButton.TabIndex = 0;
            this.rightButton.Text = "OK";
            this.rightButton.Visible = false;
            this.rightButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // middleButton
            // 
            this.middleButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.middleButton.Location = new System.Drawing.Point(370, 15);
            this.middleButton.Name = "No";
            this.middleButton.Size = new System.Drawing.Size(89, 26);
            this.middleButton.TabIndex = 1;
            this.middleButton.Tag = "No";
            this.middleButton.Text = "No";
            this.middleButton.Visible = false;
            this.middleButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // leftButton
            // 
            this.leftButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.leftButton.Location = new System.Drawing.Point(275, 15);
            this.leftButton.Name = "leftButton";
            this.leftButton.Size = new System.Drawing.Size(89, 26);
            this.leftButton.TabIndex = 2;
            this.leftButton.Text = "Ignore";
            this.leftButton.Visible = false;
            this.leftButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.ErrorImage = null;
            this.iconPictureBox.Location = new System.Drawing.Point(3, 6);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(44, 41);
            this.iconPictureBox.TabIndex = 6;
            this.iconPictureBox.TabStop = false;
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.messagePanel);
            this.mainPanel.Controls.Add(this.buttonsPanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 4);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(561, 149);
            this.mainPanel.TabIndex = 8;
            // 
            // messagePanel
            // 
            this.messagePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.messagePanel.Controls.Add(this.messageRichEdit);
            this.messagePanel.Controls.Add(this.iconPictureBox);
            this.messagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messagePanel.Location = new System.Drawing.Point(0, 0);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Padding = new System.Windows.Forms.Padding(2, 2, 10, 2);
            this.messagePanel.Size = new System.Drawing.Size(561, 97);
            this.messagePanel.TabIndex = 9;
            // 
            // messageRichEdit
            // 
            this.messageRichEdit.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.messageRichEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.messageRichEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.messageRichEdit.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.messageRichEdit.Location = new System.Drawing.Point(53, 2);
            this.messageRichEdit.Name = "messageRichEdit";
            this.messageRichEdit.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
            this.messageRichEdit.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.messageRichEdit.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.messageRichEdit.ReadOnly = true;
            this.messageRichEdit.Size = new System.Drawing.Size(498, 93);
            this.messageRichEdit.TabIndex = 9;
            this.messageRichEdit.Text = "richEditControl1";
            // 
            // MessageDialog2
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
            this.ClientSize = new System.Drawing.Size(561, 153);
            this.Controls.Add(this.mainPanel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("c392bce08f66a113a0955ab2cbb45e2c6")));
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(595, 215);
            this.Name = "WinForm Messagebox";
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Dialog";
            this.Text = "WinForm Messagebox";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
            this.buttonsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dontAskAgainCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.messagePanel)).EndInit();
            this.messagePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
