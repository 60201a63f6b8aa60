/*
 * Data object holding a physician's first and last name, with a display form that puts the last
 * name first.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.Controls.ExpressTestsTree.ViewModels
{
    public class TreeOrderingPhysicianInfo : LISDTO
    {
        private string firstName;

        private string lastName;

        public TreeOrderingPhysicianInfo()
        {
        }

        public string FirstName
        {
            get
            {
                return firstName;
            }

            set
            {
                firstName = value;
            }
        }

        public string LastName
        {
            get
            {
                return lastName;
            }

            set
            {
                lastName = value;
            }
        }

        /// <summary>
        /// For LastName "X" and FirstName "Y" this gives "X, Y"; a null part becomes empty.
        /// </summary>
        public string Name => $"{LastName}, {FirstName}";
    }
}
