/*
 * Represents one specific cut-off rule as a grid row: the sign and numeric comparer of its
 * condition, plus the result, flag, report-as text, cut-off text and measuring unit. Most
 * properties are pass-throughs, and two read-only ones derive display text. Expression renders the
 * condition through a resource format string, and LocalReportAs hides ReportAs when
 * UseInterfaceResult is set. ClinicalRangeSpecificCutOffProfile maps the class both ways with
 * ClinicalRangeSpecificCutOffDTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeSpecificCutOffGrid : LISDTO
    {

        #region properties

        private SpecificCutResultType _Result;
        private SpecificCutOffFlag _Flag;
        private ClinicalRangeSpecificCutSign _Sign;
        private string _ReportAs;
        private string _CutOff;
        private string _MeasuringUnit;
        /// <summary>
        /// Numeric side of the condition; Expression prints it with trailing zeros dropped.
        /// </summary>
        private decimal _ResultComparer;
        /// <summary>
        /// Decides whether LocalReportAs returns ReportAs or an empty string.
        /// </summary>
        private bool _UseInterfaceResult;



        public ClinicalRangeSpecificCutOffGrid()
        {
        }
        public SpecificCutResultType Result
        {
            get { return _Result; }
            set
            {
                _Result = value;
            }
        }

        public SpecificCutOffFlag Flag
        {
            get { return _Flag; }
            set
            {
                _Flag = value;

            }
        }
        public ClinicalRangeSpecificCutSign Sign
        {
            get { return _Sign; }
            set
            {
                _Sign = value;
            }
        }

        public string ReportAs
        {
            get { return _ReportAs; }
            set { _ReportAs = value; }
        }

        public string CutOff
        {
            get { return _CutOff; }
            set
            {
                _CutOff = value;
            }
        }

        public string MeasuringUnit
        {
            get { return _MeasuringUnit; }
            set
            {
                _MeasuringUnit = value;
            }
        }

        public decimal ResultComparer
        {
            get { return _ResultComparer; }
            set
            {
                _ResultComparer = value;
            }
        }
        public bool UseInterfaceResult
        {
            get { return _UseInterfaceResult; }
            set
            {
                _UseInterfaceResult = value;
            }
        }
        /// <summary>
        /// Fills Resource.SpecificCutOffExpression, passing the Sign's display name as argument 0
        /// and ResultComparer as argument 1. Dividing a decimal by 1 written with 28 decimal places
        /// keeps its value but strips trailing zeros, so 12.500m prints as 12.5 and 10.00m as 10.
        /// </summary>
        public string Expression
        {
            get
            {
                return
                String.Format(Resource.SpecificCutOffExpression, MIVITIX.Core.BusinessLogic.Utils.EnumHelper.GetDisplayName(this.Sign),
                                    this.ResultComparer / 1.0000000000000000000000000000m);
            }
        }

        /// <summary>
        /// Returns ReportAs only when UseInterfaceResult is false. When it is true the result is an
        /// empty string whatever ReportAs holds: ReportAs "Positive" with UseInterfaceResult true
        /// gives "". A null ReportAs comes back as null.
        /// </summary>
        public string LocalReportAs
        {
            get
            {
                if (this.UseInterfaceResult == false)
                {
                    return this.ReportAs;
                }
                else
                {
                    return "";
                }
            }
        }


        #endregion
    }
}
