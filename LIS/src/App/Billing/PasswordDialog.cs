/*
 * Implements a session-lock dialog that asks the signed-in user to re-enter their password. Sign
 * In checks the typed password against the current username through UserAuthenticator. On success,
 * SessionLockManager unlocks the session and CloseDialog shuts the window. Cancel asks for
 * confirmation when main-window forms are locked, then forces a logout. OnFormClosing blocks every
 * close until CloseDialog sets closeAllowed.
 */
namespace App.Billing;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Forms.Main;

/// <summary>
/// Inicio de sesión.
/// </summary>
/// <seealso cref="ScannerForm" />
internal class PasswordDialog : ScannerForm
{
    /// <summary>
    /// Set only by CloseDialog. While it is false, OnFormClosing cancels every close request,
    /// including the window's close box.
    /// </summary>
    private bool closeAllowed;
    /// <summary>
    /// Created lazily by the first ConfirmLogout that finds locked forms, then reused. CloseDialog
    /// hides and closes it when it exists.
    /// </summary>
    private MessageDialog2 confirmDialog;

    private IContainer components;
    private TextBox txbPassword;
    private LabeledStatusBox lblPassword;
    private SimpleButton buttonSignIn;
    private LabelControl labelUser;
    private SimpleButton buttonCancel;

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordDialog"/> class.
    /// </summary>
    public PasswordDialog()
    {
        InitializeComponent();
        // Replaces the designer text with the current user's full name, wrapped between two
        // resource strings.
        labelUser.Text = $"{ResourceStrings.GetString2(145091)}{UserAuthenticator.CurrentUserFullName}{ResourceStrings.GetString2(145102)}";
        FormHelpSection = ErrorCode.Code1;
    }

    /// <summary>
    /// Cierra la ventana de login
    /// </summary>
    public void CloseDialog()
    {
        // Closes the owned confirmation prompt first, so it does not stay open after this dialog
        // goes away.
        if (confirmDialog != null)
        {
            confirmDialog.Hide();
            confirmDialog.Close();
        }

        // Must be set before Close. Otherwise OnFormClosing cancels the close and the dialog stays
        // open.
        closeAllowed = true;

        Hide();
        Close();
    }

    #endregion

    #region Validación

    /// <summary>
    /// Valida la contraseña del usuario actual.
    /// </summary>
    /// <returns><c>true</c> si la contraseña es correcta.</returns>
    private bool ValidatePassword()
    {
        // Clears the error from any previous attempt, so an old message does not stay next to the
        // field.
        RequiredErrorProvider.Clear();

        // An empty password gets the required-field error without calling the authenticator.
        if (string.IsNullOrEmpty(txbPassword.Text))
        {
            SetFieldError(txbPassword, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            return false;
        }

        string username = UserAuthenticator.CurrentUsername;
        string password = txbPassword.Text;

        // Only the currently signed-in username is checked, so another account's password cannot
        // unlock the session.
        if (UserAuthenticator.Instance.TryAuthenticate(username, password, out User user))
        {
            return true;
        }

        SetFieldError(txbPassword, ReviewStage.Submitted, LIS.Properties.Resources.InvalidPassword, ErrorIconAlignment.MiddleRight);
        return false;
    }

    /// <summary>
    /// Desbloquea la sesión y cierra la ventana.
    /// </summary>
    private void Unlock()
    {
        // The session is unlocked before closing, so the dialog only disappears once unlocking has
        // been requested.
        SessionLockManager.Instance.Unlock();
        CloseDialog();
    }

    /// <summary>
    /// Pide confirmación al usuario cuando hay ventanas bloqueadas.
    /// </summary>
    /// <returns><c>true</c> si se puede cerrar la sesión.</returns>
    private bool ConfirmLogout()
    {
        int lockedFormsCount = ExpressMainForm.Instance.LockedFormsCount;
        // With zero locked forms, logout proceeds without asking.
        if (lockedFormsCount <= 0)
        {
            return true;
        }

        string message = GetLockedFormsMessage(lockedFormsCount);
        if (confirmDialog == null)
        {
            confirmDialog = new MessageDialog2(ResourceStrings.GetString2(144522), message, MessageBoxButtons.YesNo, System.Drawing.SystemIcons.Information, "", "", "", null, null, SwitchState.Off);
        }

        // Only Yes allows logout. No, or any other result, makes Cancel do nothing.
        return confirmDialog.ShowOwnedDialog(this) == DialogResult.Yes;
    }

    /// <summary>
    /// Obtiene el mensaje según la cantidad de ventanas bloqueadas.
    /// </summary>
    /// <param name="lockedFormsCount">Cantidad de ventanas bloqueadas.</param>
    private string GetLockedFormsMessage(int lockedFormsCount)
    {
        // For example, a count of 1 gives the singular resource text, and a count of 3 is
        // formatted into the plural text. A count of zero or less yields an empty string.
        if (lockedFormsCount == 1)
        {
            return ResourceStrings.GetString2(144539);
        }

        if (lockedFormsCount > 1)
        {
            return string.Format(ResourceStrings.GetString2(144669), lockedFormsCount);
        }

        return string.Empty;
    }

    #endregion

    #region Eventos

    /// <summary>
    /// Eventos generados por el usuario al presionar el botón "Iniciar sesión".
    /// </summary>
    /// <param name="sender">The <see cref="object"/> instance containing the event data.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void buttonSignIn_Click(object sender, EventArgs e)
    {
        // On failure the dialog stays open, and ValidatePassword has already shown the error.
        if (!ValidatePassword())
        {
            return;
        }

        Unlock();
    }

    /// <summary>
    /// Eventos generados por el usuario al presionar el botón "Cancelar".
    /// </summary>
    /// <param name="sender">The <see cref="object"/> instance containing the event data.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void buttonCancel_Click(object sender, EventArgs e)
    {
        if (!ConfirmLogout())
        {
            return;
        }

        // This dialog is not closed here, and closeAllowed stays false.
        SessionLockManager.Instance.ForceLogout();
    }

    /// <inheritdoc />
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (!closeAllowed)
        {
            e.Cancel = true;
        }

        base.OnFormClosing(e);
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordDialog));
        txbPassword = new System.Windows.Forms.TextBox();
        lblPassword = new LabeledStatusBox();
        buttonSignIn = new DevExpress.XtraEditors.SimpleButton();
        labelUser = new DevExpress.XtraEditors.LabelControl();
        buttonCancel = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
        SuspendLayout();
        // 
        // HeaderPanel
        // 
        HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
        HeaderPanel.Appearance.Options.UseBackColor = true;
        HeaderPanel.Size = new System.Drawing.Size(328, 4);
        // 
        // txbPassword
        // 
        txbPassword.Location = new System.Drawing.Point(104, 39);
        txbPassword.Name = ResourceStrings.GetString2(144811);
        txbPassword.PasswordChar = '*';
        txbPassword.Size = new System.Drawing.Size(204, 20);
        txbPassword.TabIndex = 0;
        // 
        // lblPassword
        // 
        lblPassword.AutoSize = true;
        lblPassword.LabelText = ResourceStrings.GetString2(144834);
        lblPassword.Location = new System.Drawing.Point(20, 39);
        lblPassword.Name = ResourceStrings.GetString2(144851);
        lblPassword.BadgeVisible = true;
        lblPassword.ShowLabelToolTips = true;
        lblPassword.Size = new System.Drawing.Size(74, 20);
        lblPassword.TabIndex = 15;
        lblPassword.TabStop = false;
        lblPassword.Tag = ResourceStrings.GetString2(105522);
        lblPassword.LabelToolTip = "";
        lblPassword.LabelUseMnemonic = false;
        // 
        // buttonSignIn
        // 
        buttonSignIn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        buttonSignIn.Location = new System.Drawing.Point(142, 77);
        buttonSignIn.Name = ResourceStrings.GetString2(144880);
        buttonSignIn.Size = new System.Drawing.Size(80, 23);
        buttonSignIn.TabIndex = 5;
        buttonSignIn.Text = ResourceStrings.GetString2(49865);
        buttonSignIn.Click += new System.EventHandler(buttonSignIn_Click);
        // 
        // labelUser
        // 
        labelUser.Location = new System.Drawing.Point(20, 16);
        labelUser.Name = ResourceStrings.GetString2(144905);
        labelUser.Size = new System.Drawing.Size(53, 13);
        labelUser.TabIndex = 17;
        labelUser.Text = ResourceStrings.GetString2(144936);
        // 
        // buttonCancel
        // 
        buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        buttonCancel.Location = new System.Drawing.Point(228, 77);
        buttonCancel.Name = ResourceStrings.GetString2(144957);
        buttonCancel.Size = new System.Drawing.Size(80, 23);
        buttonCancel.TabIndex = 10;
        buttonCancel.Text = ResourceStrings.GetString2(132976);
        buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
        // 
        // PasswordDialog
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.ForeColor = System.Drawing.Color.Black;
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        Appearance.Options.UseTextOptions = true;
        Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(328, 111);
        Controls.Add(buttonCancel);
        Controls.Add(labelUser);
        Controls.Add(txbPassword);
        Controls.Add(lblPassword);
        Controls.Add(buttonSignIn);
        HelpButton = false;
        IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(144982))));
        IconOptions.ShowIcon = false;
        MaximumSize = new System.Drawing.Size(362, 173);
        MinimumSize = new System.Drawing.Size(362, 173);
        Name = ResourceStrings.GetString2(145047);
        Resizable = false;
        SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        Text = ResourceStrings.GetString2(145078);
        Controls.SetChildIndex(HeaderPanel, 0);
        Controls.SetChildIndex(buttonSignIn, 0);
        Controls.SetChildIndex(lblPassword, 0);
        Controls.SetChildIndex(txbPassword, 0);
        Controls.SetChildIndex(labelUser, 0);
        Controls.SetChildIndex(buttonCancel, 0);
        ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
