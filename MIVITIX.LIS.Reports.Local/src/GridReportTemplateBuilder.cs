namespace MIVITIX.LIS.Reports.Local
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.LIS.Reports.Core;
    using RazorEngine;

    /// <summary>
    /// Builds a grid report from the visible DataGridView columns by passing the embedded template
    /// through Razor and then loading records and parameters into the report.
    /// </summary>
    public class GridReportTemplateBuilder<T> : ReportBuilder<T> where T : LISEntity
    {
        #region Atributos

        private GridReportTemplateModel sGridReportTemplateModel;

        #endregion
        #region Constructor

        public GridReportTemplateBuilder(IReportProxy report, System.Windows.Forms.DataGridViewColumnCollection dt, string title, string[] description) :
            base(report, MIVITIX.Core.Shared.Enums.ReportTypeEnum.GRID, MIVITIX.Core.Shared.Enums.ReportFormat.PDF)
        {
            // The display name of T becomes the data set and table name in the template, so it has
            // to match the key used when the data source is added.
            var lClassDisplayName = StringHelpers.GetClassDisplayName(typeof(T));

            if(lClassDisplayName.Contains("_id"))
            {
                // Removes every "_id" occurrence, not only a trailing one, so the data set name
                // never carries that suffix.
                lClassDisplayName = lClassDisplayName.Replace("_id", "");
            }

            this.sGridReportTemplateModel = new GridReportTemplateModel(dt, title, lClassDisplayName, description);
        }

        #endregion
        #region Miembros

        public override void ConfigureForGeneric(IList<T> items, IUnitOfWork context)
        {
            this.AddConfigParameter(context);

            // Items are boxed to object so one data source list can hold any entity type.
            this.AddDataSource(items.Cast<object>().ToList());
        }

        public override void Build()
        {
            // generate the file content based on the template
            this.Report.DisplayName = StringHelpers.GetClassDisplayName(typeof(T));
            this.Report.EnableHyperlinks = this.EnableHyperlinks;
            this.Report.EnableExternalImages = this.EnableExternalImages;

            // lee el archivo de resources que contiene la plantilla RDLC (que es un xml)
            using (Stream lStreamReader = Assembly.GetExecutingAssembly().GetManifestResourceStream("MIVITIX.LIS.Reports.Local.GridReportTemplateModel.template"))
            {
                 // The reader is closed by hand after parsing; the outer using disposes the
                 // resource stream.
                 StreamReader reader = new StreamReader(lStreamReader);
                // pasa por razor el xml para obtener el rdlc que despues se mostrara
                var rdlc = Razor.Parse<GridReportTemplateModel>(reader.ReadToEnd(), this.sGridReportTemplateModel);

                // prepara el stream con el contenido del rdlc
                var stream = new MemoryStream(Encoding.UTF8.GetBytes(rdlc));

                reader.Close();

                // The definition must be loaded before Clear and before data sources are added,
                // because those calls act on the loaded report.
                this.Report.LoadReportDefinition(stream);
            }

            // luego de cargar el reporte lokalReport se limpia y se le asignan las fuentes de datos y parametros
            this.Report.Clear();

            foreach (var ltDatasource in this.DataSources)
            {
                // The "DataSet" prefix plus the key must equal the model's DataSetName, or the
                // template's data set finds no records.
                this.Report.AddDataSource(string.Format("DataSet{0}", ltDatasource.Key), ltDatasource.Value);
            }

            foreach (var lParametro in this.Parameters)
            {
                this.Report.AddParameter(lParametro.Key, lParametro.Value);
            }
        }

        #endregion
    }
}
