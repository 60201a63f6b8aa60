/*
 * Holds the values a Razor template reads to lay out a grid report: the grid's column collection,
 * dataset and table names, title, description lines and width figures in centimetres. The
 * constructor stores its inputs and then runs SetUp, which counts the listed columns and sums
 * their pixel widths converted to centimetres. Per-column helpers then give a scaled width, a
 * field name, a field value expression and a type name for the template to write out.
 */
namespace MIVITIX.LIS.Reports.Local
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using MIVITIX.Core.Shared.Utils;

    public class GridReportTemplateModel
    {
        #region Atibutos Privados
        // Ancho en Centimetros de la P·gina del reporte 
        public const double PageWidth = 21.59;
        // Alto en Centimetros de la P·gina del reporte 
        public const double PageHeigth = 27.94;
        // Margenes entre columnas
        public const double ColumnSeparation = 1.5225;
        // Formato de los telefonos
        public const string PhoneFormat = "System.Text.RegularExpressions.Regex.Replace(IIf(IsNothing(Fields!{0}.Value), \"\", Fields!{0}.Value), \"^\\(?([0-9]{{3}})\\)?[-. ]?([0-9]{{3}})[-. ]?([0-9]{{4}})$\", \"($1) $2-$3\")";
        // Formato de Fechas
        public const string DateFormat = "Format(Fields!{0}.Value, \"MM/dd/yyyy\") ";
        // Formato de Valores por Defecto
        public const string DefaultFormat = "Fields!{0}.Value";

        #endregion
        #region Propiedades

        /// <summary>
        /// Every column the template sees comes from this collection, filtered through Columns on
        /// each read.
        /// </summary>
        private DataGridViewColumnCollection sDataGridViewColumnCollection;
        private string sDataSetName;
        private string sTableName;
        private string sTitle;
        private string[] sDescriptions;
        private double sTotalWidth;
        private double sValueFix;
        private double sCountFixColumn;

        #endregion
        #region Constructor

        /// <param name="dt">DataTable de Origen del Grid</param>
        /// <param name="title">Titulo</param>
        /// <param name="dsName">Nombre del Datasource</param>
        public GridReportTemplateModel(DataGridViewColumnCollection dt, string title, string dsName, string[] description)
        {
            this.sDataGridViewColumnCollection = dt;
            // A dsName of "Patient" gives DataSetName "DataSetPatient" and TableName "Patient".
            this.DataSetName = string.Format("DataSet{0}", dsName);
            this.TableName = dsName;
            this.Title = title;
            this.Description = description;

            // SetUp runs last because it reads Columns, which needs the collection stored above.
            this.SetUp();
        }

        #endregion
        #region Miembros

        public string DataSetName
        {
            get { return this.sDataSetName; }
            private set { this.sDataSetName = value; }
        }

        public string TableName
        {
            get { return this.sTableName; }
            private set { this.sTableName = value; }
        }

        public string Title
        {
            get { return this.sTitle; }
            private set { this.sTitle = value; }
        }

        public string[] Description
        {
            get { return this.sDescriptions; }
            private set { this.sDescriptions = value; }
        }

        /// <summary>
        /// Sum in centimetres of the widths of the columns counted in SetUp; GetColumnSize divides
        /// by it.
        /// </summary>
        public double TotalWidth
        {
            get { return this.sTotalWidth; }
            private set { this.sTotalWidth = value; }
        }

        /// <summary>
        /// Stays 0 unless SetUp finds the columns plus separation wider than 20.5 cm.
        /// </summary>
        public double ValueFix
        {
            get { return this.sValueFix; }
            private set { this.sValueFix = value; }
        }

        public double CountFixColumn
        {
            get { return this.sCountFixColumn; }
            private set { this.sCountFixColumn = value; }
        }

        public IEnumerable<DataGridViewColumn> Columns
        {
            get
            {
                // The query runs again on each enumeration, so it hides invisible columns, "null"
                // property names and names ending in "_id" against the collection's current state.
                return this.sDataGridViewColumnCollection
                    .Cast<DataGridViewColumn>()
                    .Where(c => (c.Visible && c.DataPropertyName != "null" && !c.DataPropertyName.EndsWith("_id"))); // El DataPropertyName null garantiza que el headerText no sea buscado;
                                              //Esto es especialmente importante para la columna de checkbox.
            }
        }
        #endregion

        private void SetUp()
        {
            // The extra filter repeats conditions Columns already applies, so the count and the
            // width total cover exactly the columns the template lists.
            foreach (DataGridViewColumn lColumn in this.Columns.Where(c => (c.Visible && c.DataPropertyName != "null")))
            {
                this.CountFixColumn++;
                this.TotalWidth += this.PixelToCm(lColumn.Width);
            }

            var lTotalWidth = this.TotalWidth + GridReportTemplateModel.ColumnSeparation;

            // Columns of 10 cm and 11 cm give 21 + 1.5225 = 22.5225, so ValueFix becomes 2.0225.
            if (lTotalWidth > 20.5)
            {
                this.ValueFix = lTotalWidth - 20.5;
            }
        }

        /// <summary>
        /// Convert the witdh of the column to centimetes
        /// url interesting http://social.msdn.microsoft.com/Forums/vstudio/en-US/98193de6-c725-4f11-a043-0b3e33d98c4f/convert-datagridview-column-width-in-pixels-or-percentage-to-inches?forum=csharpgeneral
        /// </summary>
        /// <param name="lenghtPixels"></param>
        /// <returns></returns>
        public double PixelToCm(int lenghtPixels)
        {
            //get the DPI from a graphic object
            double result;
            // The 1x1 bitmap only supplies a Graphics whose DpiY is read; at 96 DPI, 96 pixels
            // give 2.54 cm.
            using (var gfx = Graphics.FromImage(new Bitmap(1, 1)))
            {
                //cm =  pixels * 2.54 cm/inch  / DPI (dot per inch)
                result = lenghtPixels * 2.54 / gfx.DpiY;
            }
            return result;
        }

        /// <summary>
        /// Asume que el acho total de la tabla no puede ser mayor a 20,50 Cm.
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public double GetColumnSize(DataGridViewColumn column)
        {
            //calcula el ancho en cm de la columna
            var lColumnwidth = this.PixelToCm(column.Width);

            // Scales each column so all counted columns together fill 20.5 cm; with TotalWidth 41
            // cm, a 10 cm column becomes 5 cm.
            return lColumnwidth * (20.5 / this.TotalWidth);
        }

        public string GetColumnFieldName(DataGridViewColumn column)
        {
            string result = column.DataPropertyName;

            if (result.Contains("."))
            {
                //obtener un nombre simple de la propiedad
                var properties = result.Split('.');
                // Keeps the last two path parts joined, so "Patient.Address.City" becomes
                // "AddressCity".
                result = properties[properties.Length - 2] + properties[properties.Length - 1];
            }

            // The header text is used only when the property name is empty.
            if (string.IsNullOrEmpty(result))
                result = column.HeaderText;

            // Spaces, dots and parentheses are dropped, so "Fecha (Alta)" becomes "FechaAlta".
            result = string.Join("", result.Split(new char[] { ' ', '.', '(', ')' }));

            // If nothing remains, the zero-based index is the name, e.g. "3".
            if (string.IsNullOrEmpty(result))
                result = column.Index.ToString();

            return result;
        }

        public string GetColumnFieldValue(DataGridViewColumn column)
        {
            // Uses the one-based position in the full collection, not in the filtered list, so
            // index 8 gives "Column9".
            var lColumnFieldName = string.Format("Column{0}", column.Index + 1);
            string format;
            // Indexes 8, 9 and 10 get PhoneFormat, whose Regex.Replace rewrites ten digits as ($1)
            // $2-$3.
            if (lColumnFieldName == "Column9" || lColumnFieldName == "Column10" || lColumnFieldName == "Column11")
            {
                format = GridReportTemplateModel.PhoneFormat;
            }
            else
            {
                format = GridReportTemplateModel.DefaultFormat;
            }

            // Index 0 yields "Fields!Column1.Value"; the doubled braces in PhoneFormat come out
            // single, keeping the regex quantifiers.
            return string.Format(format, lColumnFieldName);
        }

        public string GetColumnType(DataGridViewColumn column)
        {
            // Gives the full type name, such as "System.Int32"; a column without ValueType falls
            // back to "System.String".
            if (column.ValueType != null)
            {
                return column.ValueType.ToString();
            }

            return "System.String";
        }

    }
}
