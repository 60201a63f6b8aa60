using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Encapsula el control de usuario para confirmar la integridad de las muestras y resultados del analito.
    /// </summary>
    internal partial class ResultAdditionalInfoForm : ScannerForm
    {
        #region Campos

        // Indica que se pueden editar los resultados de las pruebas o no.
        private bool editResultsEnabled;
        private readonly ResultAdditionalInfo info;

        #endregion Campos

        #region Constructor

        public ResultAdditionalInfoForm(ResultAdditionalInfo additionalInfo = null)
        {
            InitializeComponent();
            // In the designer there is no real model or enum data, so loading stops here and the
            // info field stays null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // The reasons must be in the list before LoadInfo sets SelectedItem, or the stored
            // reason would not be found.
            LoadConfirmationReasons();
            // A null argument gives an empty model, and Info then always refers to the object that
            // ButtonSaveClick fills in place.
            info = additionalInfo ?? new ResultAdditionalInfo();
            LoadInfo(Info);
        }

        #endregion Constructor

        #region Propiedades

        /// <summary>
        /// Obtiene o establece si se pueden editar los resultados de las preubas.
        /// </summary>
        public bool EditResultsEnabled
        {
            get => editResultsEnabled;
            set => editResultsEnabled = value;
        }

        /// <summary>
        /// Obtiene la información de los resultados de las pruebas.
        /// </summary>
        public ResultAdditionalInfo Info => info;

        #endregion Propiedades

        #region Metodos Públicos

        /// <summary>
        /// Limpia los controles del diálogo.
        /// </summary>
        public void ClearInputs()
        {
            comboConfirmationReason.SelectedIndex = -1;
            memoSpecimenIntegrity.Reset();
            commentPanelResult.Clear();
            checkProperlyLabeled.Checked = false;
        }

        /// <summary>
        /// Carga el modelo en los controles.
        /// </summary>
        /// <param name="additionalInfo">Información adicional de la confirmación de los resultados.</param>
        public void LoadInfo(ResultAdditionalInfo additionalInfo)
        {
            memoSpecimenIntegrity.Text = additionalInfo.SpecimenIntegrity;
            checkProperlyLabeled.Checked = additionalInfo.ProperlyLabeled;
            // The lookup depends on EnumItem equality matching the items added in
            // LoadConfirmationReasons; None was never added, so a new or empty model leaves the
            // combo with no selection and forces the user to choose one.
            comboConfirmationReason.SelectedItem = new EnumItem(additionalInfo.ConfirmationReason);
            commentPanelResult.CommentsText = additionalInfo.Comments;
        }

        #endregion Metodos Públicos

        #region Metodos Privados

        /// <summary>
        /// Carga los motivos de confirmación en la lista desplegable.
        /// </summary>
        private void LoadConfirmationReasons()
        {
            // The sort happens before None is filtered out, so the order of the remaining reasons
            // is whatever EnumHelper.GetOrderValue gives, not the declaration order.
            var reasons = Enum.GetValues(typeof(ResultConfirmationReason))
                              .Cast<ResultConfirmationReason>()
                              .OrderBy(reason => EnumHelper.GetOrderValue(reason))
                              .Where(reason => reason != ResultConfirmationReason.None);

            comboConfirmationReason.Properties.Items.AddRange(
                reasons
                    .Select(reason => new EnumItem(EnumHelper.ValueToString(reason, true), reason))
                    .ToList());

            comboConfirmationReason.Properties.CharacterCasing = CharacterCasing.Upper;
            // Adding items can change the selection, so it is cleared again to make sure no reason
            // is picked until the user picks one.
            comboConfirmationReason.SelectedIndex = -1;
        }

        /// <summary>
        /// Valida los valores de los controles del diálogo.
        /// </summary>
        /// <returns>True si los datos son válidos, de lo contrario false.</returns>
        private bool ValidateInputs()
        {
            // Errors from an earlier save attempt are cleared first, so a field that is fixed
            // stops showing its marker.
            RequiredErrorProvider.Clear();
            var isValid = true;

            var selectedItem = comboConfirmationReason.SelectedItem as EnumItem;
            // This rejects both "nothing selected" and an item whose value is not a
            // ResultConfirmationReason, so free text typed into the combo does not count as a
            // reason.
            if (!(selectedItem?.Value is ResultConfirmationReason))
            {
                RequiredErrorProvider.SetError(comboConfirmationReason, Resources.RequiredFieldMessage);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Asigna los valores de los controles en el modelo.
        /// </summary>
        /// <param name="additionalInfo">Información adicional de la confirmación de los resultados.</param>
        private void SaveInputs(ResultAdditionalInfo additionalInfo)
        {
            additionalInfo.SpecimenIntegrity = memoSpecimenIntegrity.Text?.Trim();
            additionalInfo.ProperlyLabeled = checkProperlyLabeled.Checked;
            // ValidateInputs has already rejected an empty selection, so the fallback to None is
            // only reached when SaveInputs is called without that check.
            additionalInfo.ConfirmationReason = (comboConfirmationReason.SelectedItem as EnumItem)?.Value as ResultConfirmationReason? ?? ResultConfirmationReason.None;
            // Unlike the integrity text, CommentsText is not null-guarded, so this line needs the
            // comment panel to never return null; the designer starts it as an empty string.
            additionalInfo.Comments = commentPanelResult.CommentsText.Trim();
        }

        /// <summary>
        /// Manejador de eventos para el clilk en el boton guardar.
        /// </summary>
        /// <param name="sender">Control que envió el evento.</param>
        /// <param name="e">Argumentos de los eventos.</param>
        private void ButtonSaveClick(object sender, EventArgs e)
        {
            if (!ValidateInputs())
            {
                return;
            }

            // The caller's own model is only changed after validation passes, so a cancelled
            // dialog leaves it untouched.
            SaveInputs(Info);
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion Metodos Privados

        #region Manejadores de eventos

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (WinFormsHelpers.IsInDesignMode(this))
            {
                return;
            }

            HookInputControls(this);
        }

        /// <inheritdoc />
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter saves from anywhere on the form, but the keystroke only gets here if the
            // control that has focus passes it up.
            if (e.KeyCode == Keys.Return)
            {
                buttonSave.PerformClick();
                e.Handled = true;
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Manejadores de eventos
    }
}
