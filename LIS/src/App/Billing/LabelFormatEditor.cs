/*
 * Lets the user list, edit and preview stored label formats. The grid editor pipeline set up in
 * configureEditor fills the controls when a row loads, copies them back into the entity on save,
 * clears them on reset and checks the name before a result is accepted. The hidden XML text box
 * holds the label markup that the load, save, preview, designer and export steps read or write.
 * ShowLabel turns that markup into a PNG preview after each load or designer edit.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Services.LabelFormats;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Encode;
using MIVITIX.LIS.Zebra.Thermal.Exporting;
using MIVITIX.LIS.Zebra.Thermal.Printing;
using System.IO;
using System.Drawing;
using Neodynamic.SDK.Printing;

namespace App.Billing
{

    [AreaAttribute(typeof(SampleMenuItem))]
    internal partial class LabelFormatEditor : GridForm
    {
        /// <summary>
        /// Created in the constructor unless in design mode, and disposed in Dispose.
        /// </summary>
        private readonly LabelFormatService _labelFormatService;
        /// <summary>
        /// Null unless the predicate constructor was used. configureColumns passes it to WithFilter
        /// when the query is built.
        /// </summary>
        private readonly Expression<Func<LabelFormat, bool>> _predicate;

        public LabelFormatEditor()
            : base()
        {
            InitializeComponent();
            // When hosted by the designer, no service is created and the grid is not set up, so
            // _labelFormatService stays null.
            if (DesignMode)
                return;

            _labelFormatService =
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LabelFormatService>();

            configureGrid();
            FormHelpSection = ErrorCode.Code110;
        }

        public LabelFormatEditor(Expression<Func<LabelFormat, bool>> predicate)
            : this()
        {
            // The chained this() has already run configureGrid by now. configureColumns reads this
            // field when it is called rather than capturing it at registration.
            _predicate = predicate;
        }

        private void configureGrid()
        {
            // Identity query: no ordering or filtering here, since rows are bound and filtered in
            // configureColumns.
            Func<IQueryable<LabelFormat>, IQueryable<LabelFormat>> labelFormatFunction = collection => collection;

            LoadGrid<LabelFormat, LabelFormatDTO>(labelFormatFunction, configureEditor, null, false, true);
        }

        private void configureEditor(EntityEditor<LabelFormat, LabelFormatDTO> editor)
        {
            // Name is bound through BindValue, and constructLabel and constructEntity also copy it
            // by hand. Description and XML are copied only by those two methods.
            editor.OnDtoLoaded(constructLabel)
                  .AddRowAction(constructEntity)
                  .AddEventHandler(clearControlValues, true)
                  .OnResultLoaded(validateControlValues)
                  .BindValue(entity => entity.Name, nameTextEdit, control => control.Text)
                  .OnQueryBuilt(configureColumns);
        }

        private void configureColumns(EntityGrid<LabelFormat, LabelFormatDTO> grid)
        {
            // Shows Name, Description and StatusFormatted (captioned "Status"), with multi-row
            // selection.
            grid.BindRows(_labelFormatService.GetAllEntities(), DAOLabelFormat.Projection(), GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn<string>(dto => dto.Name, null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(dto => dto.Description, null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(dto => dto.StatusFormatted, column => column.WithCaption("Status"), null, null, null, false, Priority2.None, null, false)
                .WithFilter(_predicate);
        }


        /// <summary>
        /// Fills the controls from the loaded entity, then renders the preview. Empty XML clears
        /// the image instead.
        /// </summary>
        private void constructLabel(LabelFormat entity)
        {
            nameTextEdit.Text = entity.Name;
            descriptionMemoEdit.Text = entity.Description;
            inputXmlContentTextBox.Text = entity.XmlContent;
            ShowLabel();
        }

        private void constructEntity(LabelFormat entity, bool isNew)
        {

            entity.Name = nameTextEdit.Text;

            entity.Description = descriptionMemoEdit.Text;

            // The text box markup is passed through ZebraEncoding.ToXmlUtf16 before it is stored.
            // Loading assigns XmlContent back unchanged.
            entity.XmlContent = ZebraEncoding.ToXmlUtf16(inputXmlContentTextBox.Text);
        }

        private void clearControlValues(object sender, EventArgs e)
        {
            nameTextEdit.Clear();
            descriptionMemoEdit.Text = string.Empty;
            inputXmlContentTextBox.Clear();
            labelImageBox.Image = null;
        }

        private void validateControlValues(ValidationState e)
        {
            // Only the name is required. A whitespace-only name passes this check.
            if (string.IsNullOrEmpty(nameTextEdit.Text))
            {
                SetFieldError(nameTextEdit,
                              ReviewStage.Submitted,
                              Resources.RequiredFieldMessage,
                              ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        private void OnOpenEditor(object sender, EventArgs e)
        {
            // The designer opens on the current markup. The text box changes only if the dialog
            // returns OK.
            LabelDocument labelEditor = new LabelDocument(inputXmlContentTextBox.Text);

            try
            {
                if (WinFormsHelpers.ShowDialogTracked(labelEditor, this) != DialogResult.OK)
                {
                    return;
                }

                inputXmlContentTextBox.Text = labelEditor.GetXmlAsString;
                ShowLabel();
            }
            finally
            {
                // Runs even if ShowDialogTracked throws, so the designer is always disposed.
                labelEditor?.Dispose();
            }
        }

        private void OnOpenEditor2(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog() { CheckFileExists = true })
            {
                if (WinFormsHelpers.ShowCommonDialog(fileDialog, null) != DialogResult.OK)
                    return;

                string fileName = fileDialog.FileName;

                if (!File.Exists(fileName))
                    return;

                ThermalLabel newLabel = ThermalLabel.CreateFromXmlTemplate(File.ReadAllText(fileName));

                // The designer opens on the chosen file's text. Only on OK does its XML replace
                // the text box content and the preview.
                LabelDocument labelEditor = new LabelDocument(File.ReadAllText(fileName));

                if (WinFormsHelpers.ShowDialogTracked(labelEditor, this) != DialogResult.OK)
                {
                    return;
                }

                inputXmlContentTextBox.Text = labelEditor.GetXmlAsString;
                ShowLabel();
            }
        }

        private void OnSave(object sender, EventArgs e)
        {
            string xml = inputXmlContentTextBox.Text;
            // Empty or whitespace-only markup is not offered for export.
            if (string.IsNullOrWhiteSpace(xml))
                return;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                if (WinFormsHelpers.ShowCommonDialog(dialog, this) != DialogResult.OK)
                    return;

                File.WriteAllText(dialog.FileName, xml);
            }
        }

        private void ShowLabel()
        {
            string xml = inputXmlContentTextBox.Text;
            if (string.IsNullOrEmpty(xml))
            {
                labelImageBox.Image = null;
                return;
            }
            // Builds the label with the default order field set and exports it as PNG bytes via
            // the builder's settings.
            ZebraLabel<ZebraOrderDataFieldSet> zebraLabel = new ZebraLabel<ZebraOrderDataFieldSet>(xml, ZebraOrderDataFieldSet.Default);
            ZebraImageSettings Settings = new ZebraImageSettings.Builder(MIVITIX.LIS.Zebra.Thermal.Printing.ImageFormat.Png, 300).Build();
            MemoryStream newk = new MemoryStream(ZebraExporterFactory.ExportToImage<ZebraOrderDataFieldSet>(zebraLabel, Settings));
            // Copying into a new Bitmap keeps the shown image from depending on the MemoryStream
            // that Image.FromStream read.
            labelImageBox.Image = new Bitmap(Image.FromStream(newk));
        }
    }
}
