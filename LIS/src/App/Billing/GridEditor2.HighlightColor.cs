using System;
using System.Drawing;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class GridEditor2<TDto> : IReportableGrid, IDisposable, LIS.Express.Core.GridEditEntities.IGridIndexable, IGridController<TDto> where TDto : LISDTO
    {
        /// <summary>
        /// Shared highlight colour of the rows WithRowStyle marks, used when the per-call delegate
        /// gives none; null leaves the fallback colour.
        /// </summary>
        public Func<TDto, Color> HighlightColor { get; set; }
    }
}
