/*
 * Edits tags in a grid form. The grid callbacks wired in InitializeControls move a tag's Code,
 * Name and Description between the entity and three editors: loading fills them, saving writes
 * them back, and a new row clears them. Code and Name are required.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;

namespace App.Billing
{
    [Area(typeof(ResourceEntry69))]

    internal partial class TagEditForm : GridForm
    {
        private readonly MIVITIX.Core.BusinessLogic.Services.OrderEntry.TagService ctrlTagService;

        public TagEditForm()
        {
            InitializeComponent();

            // Must be set before InitializeControls, which loads every tag from this service into
            // the grid.
            this.ctrlTagService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.TagService>();

            this.InitializeControls();

        }

        private void LoadMainEntityObject(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tag entity)
        {
            // NameEdit shows Code and cn_code shows Name. SaveMainEntityObject reverses this
            // mapping.
            this.NameEdit.Text = entity.Code;
            this.cn_code.Text = entity.Name;
            this.memoDescription.Text = entity.Description;
        }

        private void SaveMainEntityObject(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tag entity, bool isNew)
        {
            entity.Code = this.NameEdit.Text;
            entity.Name = this.cn_code.Text;
            entity.Description = this.memoDescription.Text;
        }

        private void OnCreatedMainEntityObject(object sender, System.EventArgs e)
        {
            NameEdit.Clear();
            cn_code.Clear();
            memoDescription.Text = string.Empty;
        }

        private void BindErrors(ValidationState errors)
        {
            // Checks the editor text, not the entity, and Description may stay empty. Both checks
            // run, so each empty field gets its own error icon.
            if (string.IsNullOrEmpty(NameEdit.Text))
            {
                SetFieldError(this.NameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                errors.HasErrors = true;
            }

            if (string.IsNullOrEmpty(cn_code.Text))
            {
                SetFieldError(this.cn_code, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                errors.HasErrors = true;
            }
        }
    }
}
