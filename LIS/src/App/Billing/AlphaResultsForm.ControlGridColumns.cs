/*
 * Configures the columns of the form's control grid and two column setups for its result grid,
 * using fluent builders with captions from ResourceStrings. The control grid is built in one
 * chained call, while each result-grid helper configures only the column it is given.
 */
using System.Windows.Forms;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;

namespace App.Billing
{
	internal partial class AlphaResultsForm : ScannerForm
	{
		#region Control grid
		/// <summary>
		/// Columns appear in chain order, and every column receives the same trailing positional
		/// arguments.
		/// </summary>
		private static void BuildControlGrid(GridColumnBuilder5<QCControlAlphaResultDTO> grid)
		{
			// The Id column is hidden and left out of customization, yet its descending sort still
			// orders the rows, so Id 42 lists above Id 17.
			grid.AddTextColumn(x => x.Id,
					column => column
						.WithCaption(ResourceStrings.GetString2(82514))
						.WithVisible(false)
						.HideFromCustomization()
						.WithSortOrder(ColumnSortOrder.Descending),
					null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Code,
					null,
					null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.ShortName,
					column => column
						.WithCaption(ResourceStrings.GetString2(160931))
						.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
					null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.LevelFormatted,
					column => column
						.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
					null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.TypeFormatted,
					column => column
						.WithCaption(ResourceStrings.GetString2(173449))
						.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
					null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.InstrumentFormatted,
					column => column
						.WithCaption(ResourceStrings.GetString2(17962))
						.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill)
						.WithAllowSort(false),
					null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.TestFormatted,
					column => column
						.WithCaption(ResourceStrings.GetString2(18281))
						.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill)
						.WithAllowSort(false),
					null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.QCLotFormatted,
					column => column
						.WithCaption(ResourceStrings.GetString2(265097))
						.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill)
						.WithAllowSort(false),
					null, null, null, null, false, Priority2.None, null, false);
		}

		/// <summary>
		/// Returns the control's Id as its key.
		/// </summary>
		private static int GetControlId(QCControlAlphaResultDTO control)
		{
			return control.Id;
		}
		#endregion

		#region Result grid
		/// <summary>
		/// Hides the result Id column and removes it from customization, but sets no sort order.
		/// </summary>
		private static void SortResultsById(GridColumnBuilder2<QCAlphaResultDTO, int> column)
		{
			column.WithCaption(ResourceStrings.GetString2(82514))
				.WithVisible(false)
				.HideFromCustomization();
		}

		/// <summary>
		/// Only the caption changes; every other setting keeps the builder's default.
		/// </summary>
		private static void ConfigureResultLot(GridColumnBuilder2<QCAlphaResultDTO, string> column)
		{
			column.WithCaption(ResourceStrings.GetString2(400186));
		}
		#endregion
	}
}
