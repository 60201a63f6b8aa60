/*
 * Builds patient cover sheets: PatientInfoManager.Get turns each patient into an info view model,
 * and the resulting list is bound to the PatientCoverSheet layout, which serves for both print and
 * fax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.DataExpress;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
	public class PatientCoverSheetBuilder : ReportBuilderExpress<Patient>
	{
		public PatientCoverSheetBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
		{
			// Only PatientCoverSheet1 is accepted, and any other type throws here.
			if (type != ReportTypeEnum.PatientCoverSheet1)
			{
				throw new InvalidOperationException();
			}
		}

		protected override void ConfigureForGeneric(IList<Patient> items)
		{
			// Gives one view model per patient in input order, so an empty input gives an empty
			// data source.
			var patientInfoViewModels = items.Select(PatientInfoManager.Get).ToList();

			AddDataSource(patientInfoViewModels);
		}

		protected override XtraReport GetReport()
		{
			return new PatientCoverSheet();
		}

		protected override XtraReport GetReportFaxVersion()
		{
			return new PatientCoverSheet();
		}
	}
}
