/*
 * Turns setting tests into line view models, one per item, and disposes every line when it is
 * disposed.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.LIS.Reports.Express.ViewModels.BlankRequisition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aoe
{
	public class BlankRequisitionBuilder : IDisposable
	{
		private List<BlankRequisitionLinesViewModel> _lines { get; set; }

		public IEnumerable<BlankRequisitionLinesViewModel> Lines => _lines;

		public BlankRequisitionBuilder(IEnumerable<M2MBlankRequisitionSettingTest> items)
		{
			// A null item sequence becomes an empty one, so Lines is never null after
			// construction.
			PopulateLines(items ?? Array.Empty<M2MBlankRequisitionSettingTest>());
		}

		private void PopulateLines(IEnumerable<M2MBlankRequisitionSettingTest> items)
		{
			_lines = items.Select(item => new BlankRequisitionLinesViewModel(item)).ToList();
		}

		#region IDisposable implementation  

		protected virtual void Dispose(bool disposing)
		{
			if (_lines is not null)
			{
				foreach (var line in _lines)
				{
					line.Dispose();
				}

				// Emptying the list after disposal means later reads of Lines see no disposed
				// lines.
				_lines.Clear();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Disposal has already run, so the finalizer is not needed.
			GC.SuppressFinalize(this);
		}

		~BlankRequisitionBuilder()
		{
			Dispose(false);
		}
		#endregion
	}
}
