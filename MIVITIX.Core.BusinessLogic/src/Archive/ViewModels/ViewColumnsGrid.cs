/*
 * Holds nineteen generic string columns, Column1 through Column19, on top of the base entity; none
 * has a type, name or validation, so what each column means is set only by the code that fills it.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class ViewColumnsGrid : LISEntity
    {
        /// <summary>
        /// Columns are independent, and any column not assigned stays null.
        /// </summary>
        public string Column1 { get; set; }
        public string Column2 { get; set; }
        public string Column3 { get; set; }
        public string Column4 { get; set; }
        public string Column5 { get; set; }
        public string Column6 { get; set; }
        public string Column7 { get; set; }
        public string Column8 { get; set; }
        public string Column9 { get; set; }
        public string Column10 { get; set; }
        public string Column11 { get; set; }
        public string Column12 { get; set; }
        public string Column13 { get; set; }
        public string Column14 { get; set; }
        public string Column15 { get; set; }
        public string Column16 { get; set; }
        public string Column17 { get; set; }
        public string Column18 { get; set; }
        public string Column19 { get; set; }

    }
}
