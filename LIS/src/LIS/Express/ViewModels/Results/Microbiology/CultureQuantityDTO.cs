/*
 * A plain code and name pair with an integer Id, used to describe a culture quantity. It has no
 * behaviour beyond its getters and setters.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Results.Microbiology
{
    public class CultureQuantityDTO : LISDTO
    {
        #region Private Fields

        private string _code;
        private int _id;
        private string _name;

        #endregion

        #region Public Constructor

        public CultureQuantityDTO() : base()
        {
        }

        #endregion
        #region Public Properties

        public string Code
        {
            set
            {
                _code = value;
            }
            get
            {
                return _code;
            }
        }

        /// <summary>
        /// Redeclares Id over the one LISDTO already supplies, so this property hides it. Code that
        /// holds the object as LISDTO reads the base member, not _id.
        /// </summary>
        public int Id
        {
            set
            {
                _id = value;
            }
            get
            {
                return _id;
            }
        }

        public string Name
        {
            set
            {
                _name = value;
            }
            get
            {
                return _name;
            }
        }

        #endregion
    }
}
