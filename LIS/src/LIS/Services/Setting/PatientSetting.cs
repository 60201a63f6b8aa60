/*
 * Holds one flag per patient field. Billing, DxCodes and Medications start true; the rest start
 * false.
 */
namespace LIS.Services.Setting
{
    internal class PatientSetting
    {
        /// <summary>
        /// The constructor is internal, so only this assembly can create instances.
        /// </summary>
        internal PatientSetting()
        {
            this.Billing = true;
            this.DxCodes = true;
            this.Medications = true;
        }

        public bool BirthDate { get; set; }

        public bool Gender { get; set; }

        public bool Address { get; set; }

        public bool Email { get; set; }

        public bool Phone { get; set; }

        public bool PrimaryPhysician { get; set; }

        public bool Billing { get; set; }

        public bool DxCodes { get; set; }

        public bool Medications { get; set; }
    }
}
