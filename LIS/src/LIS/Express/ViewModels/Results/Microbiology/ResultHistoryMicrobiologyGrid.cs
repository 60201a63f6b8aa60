/*
 * Adds result text, flag and units to a ResultHistoryGrid row for microbiology history. Each
 * property is a direct get/set over its field. The profile maps ResultHistoryMicrobiologyDTO into
 * this type.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using LIS.Express.ViewModels.Results.History;
using LIS.Express.ViewModels.Results.Microbiology;

namespace LIS.Express.ViewModels.Results.Microbiology
{
    public class ResultHistoryMicrobiologyGrid : ResultHistoryGrid
    {
        #region Private Fields

        private string _result;
        private string _flag;
        private string _units;

        #endregion

        #region Public Constructor

        public ResultHistoryMicrobiologyGrid() : base()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Kept as text, so the value is shown as given rather than parsed as a number.
        /// </summary>
        public string Result
        {
            set
            {
                _result = value;
            }
            get
            {
                return _result;
            }
        }

        public string Flag
        {
            set
            {
                _flag = value;
            }
            get
            {
                return _flag;
            }
        }

        public string Units
        {
            set
            {
                _units = value;
            }
            get
            {
                return _units;
            }
        }

        #endregion
    }
}

namespace App.Billing
{
    internal class ResultHistoryMicrobiologyGridMapProfile : Profile
    {
        public ResultHistoryMicrobiologyGridMapProfile()
        {
            // IncludeBase pulls in the configuration of the ResultHistoryDTO-to-ResultHistoryGrid
            // map, so inherited members follow that map's rules. Result, Flag and Units are filled
            // by AutoMapper's usual matching of member names.
            CreateMap<ResultHistoryMicrobiologyDTO, ResultHistoryMicrobiologyGrid>()
                .IncludeBase<MIVITIX.Core.DataTransferObjects.Results.ResultHistoryDTO, ResultHistoryGrid>();
        }
    }
}
