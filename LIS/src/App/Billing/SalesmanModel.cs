/*
 * Holds a salesman's code, first name and last name as plain settable properties on a
 * LISDTO-derived model. SalesmanMappingProfile copies these values to and from SalesmanDTO, and
 * AutoMapper pairs the properties by name.
 */
using AutoMapper;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;



namespace App.Billing
{
    /// <summary>
    /// None of the properties validate input, so null or empty strings are stored as given.
    /// </summary>
    internal class SalesmanModel : LISDTO
    {
        private string code;
        private string firstName;
        private string lastName;

        public SalesmanModel()
            : base()
        {

        }


        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        public string FirstName
        {
            get { return this.firstName; }
            set { this.firstName = value; }
        }

        public string LastName
        {
            get { return this.lastName; }
            set { this.lastName = value; }
        }
    }

}
