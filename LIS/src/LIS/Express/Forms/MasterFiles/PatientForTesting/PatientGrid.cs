/*
 * Holds one patient's summary data: code, name parts, birth date, gender, and state, city and
 * client as names rather than ids. PatientMappingProfile maps this type both ways to PatientDTO,
 * so AutoMapper fills and reads these properties by matching names.
 */
using App.Billing;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using System;
using System.Data.Entity;

namespace LIS.Express.Forms.MasterFiles.PatientForTesting
{
    public class PatientGrid : LISDTO
    {
#region Fields 

        private String codeField; 

        private String firstNameField; 

        private String middleNameField; 

        private String lastNameField; 

        /// <summary>
        /// Nullable, so a patient with no birth date keeps null instead of DateTime.MinValue.
        /// </summary>
        private Nullable<DateTime> birthDateField; 

        private String genderField; 

        /// <summary>
        /// State, city and client are held as names, not ids, so this type carries no keys for
        /// looking up the related records again.
        /// </summary>
        private String stateNameField; 

        private String cityNameField; 

        private String clientNameField; 
#endregion
#region Properties
        public String Code
        {
            get { return codeField; }
            set { codeField = value; }
        }

        public String FirstName
        {
            get { return firstNameField; }
            set { firstNameField = value; }
        }

        public String MiddleName
        {
            get { return middleNameField; }
            set { middleNameField = value; }
        }

        public String LastName
        {
            get { return lastNameField; }
            set { lastNameField = value; }
        }

        public Nullable<DateTime> BirthDate
        {
            get { return birthDateField; }
            set { birthDateField = value; }
        }

        public String Gender
        {
            get { return genderField; }
            set { genderField = value; }
        }

        public String StateName
        {
            get { return stateNameField; }
            set { stateNameField = value; }
        }

        public String CityName
        {
            get { return cityNameField; }
            set { cityNameField = value; }
        }

        public String ClientName
        {
            get { return clientNameField; }
            set { clientNameField = value; }
        }

#endregion
#region Constructors
        /// <summary>
        /// This parameterless constructor chains to LISDTO's. AutoMapper uses it to create the
        /// object when mapping from PatientDTO.
        /// </summary>
        public PatientGrid() : base()
        { }
#endregion
    }
}
