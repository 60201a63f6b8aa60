/*
 * Shows the current user's username, their stored signature image and a password field, and closes
 * with OK only once that password authenticates. CreateAsync is the only way to build the form. It
 * fills the username label and then fetches the stored signature through a signature service on a
 * worker thread. Clicking the picture lets the user pick a new image file. The image is resized,
 * displayed and sent to the same service, and after that GetSignatureImage hands the image to the
 * caller.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LIS.Properties;
using LIS.Utils;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Security;
using MIVITIX.Core.BusinessLogic.Services.Security;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.LIS.Environment;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class SignatureLoginForm : ScannerForm
    {
        #region Fields
        /// <summary>
        /// Set only when a new file is picked in the picture box. Until then GetSignatureImage
        /// returns null, even when a stored signature was loaded.
        /// </summary>
        private bool imageChanged = false;
        private string employeeFullName;
        private System.ComponentModel.IContainer components;
        private LabelControl FirstCaption;
        private LabelControl textBoxEmployee;
        private LabeledStatusBox FirstToggle;
        private TextEdit txtPassword;
        private LabelControl MobileLabel;
        private LabelControl PhoneLabel;
        private PictureBox pictureBoxSignature;
        private SimpleButton buttonEntry;
        #endregion Fields

        #region Constructor
        private SignatureLoginForm()
        {
            InitializeComponent();
        }
        #endregion Constructor

        public string EmployeeFullName
        {
            get => employeeFullName;
            private set => employeeFullName = value;
        }

        #region Functions
        /// <summary>
        /// The constructor is private, so every instance gets its username label filled before the
        /// stored image is looked up. That order matters because the lookup is keyed on the label's
        /// text.
        /// </summary>
        public static async Task<SignatureLoginForm> CreateAsync()
        {
            SignatureLoginForm form = new SignatureLoginForm();
            await form.LoadLastUsedAsync();
            return form;
        }

        /// <summary>
        /// Returns null unless the user picked a new image during this dialog. A signature loaded
        /// from the database alone does not count as changed.
        /// </summary>
        public Image GetSignatureImage()
        {
            if (!imageChanged)
                return null;

            return pictureBoxSignature.Image;
        }
        #endregion Functions

        #region Async
        private async Task LoadLastUsedAsync()
        {
            // retrieve last user used to login into the LIS and his signature
            User user = UserAuthenticator.Instance.CurrentUser;
            // The label shows the username, while the full name is kept only in EmployeeFullName
            // for callers to read.
            this.EmployeeFullName = user.FullName;
            this.textBoxEmployee.Text = user.Username;
            await LoadImageFromDatabaseAsync();
        }

        private async Task LoadImageFromDatabaseAsync()
        {
            byte[] image;
            image = await GetImageFromDatabaseAsync();
            
            // With no stored image, the designer's placeholder image stays in place.
            if (image != null)
                pictureBoxSignature.Image = ImageUtils.ToImage(image);
        }

        private async Task UploadImageToDataBaseAsync(byte[] signatureBytes)
        {
            await Task.Run(() =>
            {
                // A service instance is created for this one call and disposed by the using block
                // when it ends.
                using (IElectronicSignatureServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ElectronicSignatureServices>())
                    service.SaveSignatureImageLis(signatureBytes, this.textBoxEmployee.Text);
            });
        }

        private async Task<byte[]> GetImageFromDatabaseAsync()
        {
            return await Task.Run(() => 
            { 
                // The work runs on the thread pool, and its result is returned once the service
                // has been disposed.
                using (IElectronicSignatureServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ElectronicSignatureServices>())
                    return service.GetImageSignature(this.textBoxEmployee.Text);
            });
        }
        #endregion Async

        #region Control events
        private void buttonEntry_Click(object sender, System.EventArgs e)
        {
            if (!TryValidateFields())
                return;

            // Setting DialogResult closes the dialog with OK. When validation fails, the form
            // stays open and an error is shown beside the password field.
            this.DialogResult = DialogResult.OK;
        }

        private void pictureBoxSignature_Click(object sender, System.EventArgs e)
        {
            string imagePath;
            // If no file is chosen, the displayed image, the database and imageChanged are all
            // left as they were.
            if (!ImageUtils.TryGetImage(this, out imagePath))
                return;

            // get extension type and convert to byte array
            string mimeType = System.IO.Path.GetExtension(imagePath).RemoveChar('.').ToLower();
            // The file is resized to 100 by 75 before display and upload, so the stored image has
            // that size. The picture box then stretches it to 228 by 83.
            var image = ImageUtils.ResizeImage(ImageUtils.ReadImageFile(imagePath), 100, 75);

            // display image
            pictureBoxSignature.Image = ImageUtils.ToImage(image);

            // upload
            _ = UploadImageToDataBaseAsync(image);
            // The upload task is discarded rather than awaited, so this flag is set as soon as the
            // upload starts.
            imageChanged = true;
        }
        #endregion Control events

        #region Override functions
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // Pinning both limits to the shown size stops the user from resizing the form. This
            // runs in OnShown so the size includes the layout and auto-scaling already applied.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Override functions

        #region Private functions
        /// <summary>
        /// An empty password fails without calling the authenticator. Otherwise the shown username
        /// and the typed password are checked together, and the authenticator's output value is
        /// ignored.
        /// </summary>
        private bool TryValidateFields()
        {
            // check if the field is empty
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                // empty: show error
                SetFieldError(this.txtPassword, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                return false;
            }

            // not empty: validate password functionality
            if (UserAuthenticator.Instance.TryAuthenticate(this.textBoxEmployee.Text, this.txtPassword.Text, out _))
                return true;

            // not valid: show error
            SetFieldError(this.txtPassword, ReviewStage.Submitted, Resources.InvalidPassword, ErrorIconAlignment.MiddleRight);
            return false;
        }
        #endregion Private functions

        #region Designer
        /// <summary>
        /// All controls sit at x 0 in a client area 228 wide and are stacked downward. Names and
        /// captions come from ResourceStrings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureLoginForm));
            this.FirstCaption = new LabelControl();
            this.textBoxEmployee = new LabelControl();
            this.FirstToggle = new LabeledStatusBox();
            this.txtPassword = new TextEdit();
            this.MobileLabel = new LabelControl();
            this.PhoneLabel = new LabelControl();
            this.pictureBoxSignature = new PictureBox();
            this.buttonEntry = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignature)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(228, 4);
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new Point(0, 28);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new Size(22, 13);
            this.FirstCaption.TabIndex = 1;
            this.FirstCaption.Text = ResourceStrings.GetString2(160123);
            // 
            // textBoxEmployee
            // 
            this.textBoxEmployee.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 14f);
            this.textBoxEmployee.Appearance.Options.UseFont = true;
            this.textBoxEmployee.Location = new Point(0, 47);
            this.textBoxEmployee.Name = ResourceStrings.GetString2(167951);
            this.textBoxEmployee.Size = new Size(100, 23);
            this.textBoxEmployee.TabIndex = 2;
            this.textBoxEmployee.Text = ResourceStrings.GetString2(167970);
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = ResourceStrings.GetString2(144834);
            this.FirstToggle.Location = new Point(0, 96);
            this.FirstToggle.Name = ResourceStrings.GetString2(158997);
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new Size(75, 15);
            this.FirstToggle.TabIndex = 4;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(0, 117);
            this.txtPassword.Name = ResourceStrings.GetString2(167991);
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(228, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // MobileLabel
            // 
            this.MobileLabel.Location = new Point(0, 167);
            this.MobileLabel.Name = ResourceStrings.GetString2(159249);
            this.MobileLabel.Size = new Size(84, 13);
            this.MobileLabel.TabIndex = 6;
            this.MobileLabel.Text = ResourceStrings.GetString2(168014);
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.Location = new Point(0, 275);
            this.PhoneLabel.Name = ResourceStrings.GetString2(161377);
            this.PhoneLabel.Size = new Size(150, 13);
            this.PhoneLabel.TabIndex = 7;
            this.PhoneLabel.Text = ResourceStrings.GetString2(168049);
            // 
            // pictureBoxSignature
            // 
            this.pictureBoxSignature.Image = Resources.noImage;
            this.pictureBoxSignature.Location = new Point(0, 186);
            this.pictureBoxSignature.Name = ResourceStrings.GetString2(168114);
            this.pictureBoxSignature.Size = new Size(228, 83);
            this.pictureBoxSignature.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxSignature.TabIndex = 8;
            this.pictureBoxSignature.TabStop = false;
            this.pictureBoxSignature.Click += new System.EventHandler(this.pictureBoxSignature_Click);
            // 
            // buttonEntry
            // 
            this.buttonEntry.Location = new Point(139, 325);
            this.buttonEntry.Name = ResourceStrings.GetString2(168143);
            this.buttonEntry.Size = new Size(89, 23);
            this.buttonEntry.TabIndex = 9;
            this.buttonEntry.Text = ResourceStrings.GetString2(168158);
            this.buttonEntry.Click += new System.EventHandler(this.buttonEntry_Click);
            // 
            // SignatureLoginForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(228, 357);
            this.Controls.Add(this.buttonEntry);
            this.Controls.Add(this.pictureBoxSignature);
            this.Controls.Add(this.PhoneLabel);
            this.Controls.Add(this.MobileLabel);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.FirstToggle);
            this.Controls.Add(this.textBoxEmployee);
            this.Controls.Add(this.FirstCaption);
            this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(168169));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(168250);
            this.SizeCustomGripStyle = SizeGripStyle.Hide;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = ResourceStrings.GetString2(168297);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.FirstCaption, 0);
            this.Controls.SetChildIndex(this.textBoxEmployee, 0);
            this.Controls.SetChildIndex(this.FirstToggle, 0);
            this.Controls.SetChildIndex(this.txtPassword, 0);
            this.Controls.SetChildIndex(this.MobileLabel, 0);
            this.Controls.SetChildIndex(this.PhoneLabel, 0);
            this.Controls.SetChildIndex(this.pictureBoxSignature, 0);
            this.Controls.SetChildIndex(this.buttonEntry, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignature)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Designer
    }
}
