/*
 * Supplies test-instrument links for the IDtoRepository contract from one of two sources. When Id
 * is set, they come from the InstrumentService. Otherwise the method returns a list a caller
 * handed over through SetTestInstruments. That fallback list starts empty, so with neither Id nor
 * SetTestInstruments used the result is an empty list. GetForeignIds returns the caller-assigned
 * ListIds.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
    internal class TestInstrumentRelation : IDtoRepository<TestInstrumentDTO>
    {
        #region Constructors

        public TestInstrumentRelation() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Holds the caller's list by reference, since SetTestInstruments replaces it without
        /// copying. Passing null would make GetPrimaryAllElements return null when Id is unset.
        /// </summary>
        IList<TestInstrumentDTO> lstTestInstrumentDTO = new List<TestInstrumentDTO>();
        public void SetTestInstruments(IList<TestInstrumentDTO> lstTestInstrumentDTOes)
        {
            lstTestInstrumentDTO = lstTestInstrumentDTOes;
        }

        Expression<Func<TestInstrumentDTO, bool>> ExpressionTestInstrumentDTO;
        public void SetFilter(Expression<Func<TestInstrumentDTO, bool>> exp)
        {
            ExpressionTestInstrumentDTO = exp;
        }

        /// <summary>
        /// With Id = 3 the instrument service is asked for GetTestInstruments(3). With Id null the
        /// stored list object itself is returned, so changes the caller makes to it show up here.
        /// </summary>
        public IList<TestInstrumentDTO> GetPrimaryAllElements()
        {
            var vendorService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InstrumentService>();
            if (Id.HasValue) return vendorService.GetTestInstruments(this.Id.Value).ToList();
            else return lstTestInstrumentDTO;
        }

        #region GetForeignIds

        public IList<int> GetForeignIds() { return ListIds; }

        #endregion GetForeignIds

        #endregion Methods

        #region Members

        #region Foreign Properties

        #region Id

        private int? _id;
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        #endregion Id


        #region ListIds

        private IList<int> _listIds;
        public IList<int> ListIds
        {
            get
            {
                return _listIds;
            }
            set
            {
                _listIds = value;
            }
        }

        #endregion ListIds

        #endregion Foreign Properties

        #endregion Members
    }
}
