/*
 * Holds one employee's data as plain get/set properties over private backing fields, with no
 * validation or derived values. EmployeeMappingProfile in App.Billing maps this type both ways to
 * EmployeeWithoutRelationsDTO, so AutoMapper reads and writes these properties by matching names
 * when data moves between the two. Location, department, city, state, country and zip code are
 * kept only as nullable integer ids, with no related objects attached.
 */
using App.Billing;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using System;
namespace LIS.Express.Forms.MasterFiles.Employees
{
    public class EmployeeDetails : LISDTO
    {
        #region Fields 

        private String codeField; 

        private String lastNameField; 

        private String firstNameField; 

        private String middleNameField; 

        private String usernameField; 

        private String nickNameField; 

        private String genderField; 

        private String credentialsField; 

        private String positionField; 

        /// <summary>
        /// Nullable, so a missing birth date stays null rather than falling back to
        /// DateTime.MinValue, as the non-nullable StartedDate would.
        /// </summary>
        private Nullable<DateTime> birthDateField; 

        /// <summary>
        /// Salary and RatePerHour are plain decimals that default to 0 when never set. Nothing here
        /// checks that they are non-negative or that only one of them is used.
        /// </summary>
        private Decimal salaryField; 

        private Decimal ratePerHourField; 

        private Boolean allowedOverTimeField; 

        private Nullable<Int32> locationIdField; 

        private Nullable<Int32> departmentIdField; 

        private String addressField; 

        /// <summary>
        /// CityId, StateId, CountryId and ZipCodeId hold ids only. ZipCodeExtra is a separate
        /// string kept next to the zip code id.
        /// </summary>
        private Nullable<Int32> cityIdField; 

        private Nullable<Int32> stateIdField; 

        private Nullable<Int32> countryIdField; 

        private Nullable<Int32> zipCodeIdField; 

        private String zipCodeExtraField; 

        private String phoneField; 

        private String mobileField; 

        private String emailField; 

        private String mobileIMEIField; 

        /// <summary>
        /// Not nullable, so an instance that never gets a start date reports DateTime.MinValue.
        /// TerminatedDate, by contrast, can be null.
        /// </summary>
        private DateTime startedDateField; 

        private Nullable<DateTime> terminatedDateField; 

        /// <summary>
        /// ClientsCount and HasComments only store values. No code here computes them from any list
        /// of clients or comments, so they reflect whatever the mapper or caller last set.
        /// </summary>
        private Int32 clientsCountField; 

        private Boolean hasCommentsField;
        #endregion
        #region Properties

        public String Code
        {
            get { return codeField; }
            set { codeField = value; }
        }

        public String LastName
        {
            get { return lastNameField; }
            set { lastNameField = value; }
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

        public String Username
        {
            get { return usernameField; }
            set { usernameField = value; }
        }

        public String NickName
        {
            get { return nickNameField; }
            set { nickNameField = value; }
        }

        public String Gender
        {
            get { return genderField; }
            set { genderField = value; }
        }

        public String Credentials
        {
            get { return credentialsField; }
            set { credentialsField = value; }
        }

        public String Position
        {
            get { return positionField; }
            set { positionField = value; }
        }

        public Nullable<DateTime> BirthDate
        {
            get { return birthDateField; }
            set { birthDateField = value; }
        }

        public Decimal Salary
        {
            get { return salaryField; }
            set { salaryField = value; }
        }

        public Decimal RatePerHour
        {
            get { return ratePerHourField; }
            set { ratePerHourField = value; }
        }

        public Boolean AllowedOverTime
        {
            get { return allowedOverTimeField; }
            set { allowedOverTimeField = value; }
        }

        /// <summary>
        /// LocationId and DepartmentId are the only virtual properties, so a derived class can
        /// override how these two ids are read or stored while every other property stays fixed.
        /// </summary>
        public virtual Nullable<Int32> LocationId
        {
            get { return locationIdField; }
            set { locationIdField = value; }
        }

        public virtual Nullable<Int32> DepartmentId
        {
            get { return departmentIdField; }
            set { departmentIdField = value; }
        }

        public String Address
        {
            get { return addressField; }
            set { addressField = value; }
        }

        public Nullable<Int32> CityId
        {
            get { return cityIdField; }
            set { cityIdField = value; }
        }

        public Nullable<Int32> StateId
        {
            get { return stateIdField; }
            set { stateIdField = value; }
        }

        public Nullable<Int32> CountryId
        {
            get { return countryIdField; }
            set { countryIdField = value; }
        }

        public Nullable<Int32> ZipCodeId
        {
            get { return zipCodeIdField; }
            set { zipCodeIdField = value; }
        }

        public String ZipCodeExtra
        {
            get { return zipCodeExtraField; }
            set { zipCodeExtraField = value; }
        }

        public String Phone
        {
            get { return phoneField; }
            set { phoneField = value; }
        }

        public String Mobile
        {
            get { return mobileField; }
            set { mobileField = value; }
        }

        public String Email
        {
            get { return emailField; }
            set { emailField = value; }
        }

        public String MobileIMEI
        {
            get { return mobileIMEIField; }
            set { mobileIMEIField = value; }
        }

        public DateTime StartedDate
        {
            get { return startedDateField; }
            set { startedDateField = value; }
        }

        public Nullable<DateTime> TerminatedDate
        {
            get { return terminatedDateField; }
            set { terminatedDateField = value; }
        }

        public Int32 ClientsCount
        {
            get { return clientsCountField; }
            set { clientsCountField = value; }
        }

        public Boolean HasComments
        {
            get { return hasCommentsField; }
            set { hasCommentsField = value; }
        }

#endregion
#region Constructors
        /// <summary>
        /// This explicit parameterless constructor chains to LISDTO's. AutoMapper uses it to create
        /// the object when mapping from the DTO.
        /// </summary>
        public EmployeeDetails() : base()
        { }
#endregion
    }
}
