/*
 * Declares two plain data holders: one for physician names, NPI strings and credentials, and one
 * pairing a name with an integer identifier.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels
{
    public class PhysicianDTO
    {
        public string PrimaryPhysician { get; set; }

        public string PrimaryPhysicianNPI { get; set; }

        public string OrderingPhysician { get; set; }

        public string OrderingPhysicianNPI { get; set; }

        /// <summary>
        /// HasMultiplePhysicians is stored on its own, and nothing here keeps it in step with
        /// OrderingPhysicians.
        /// </summary>
        public bool HasMultiplePhysicians { get; set; }

        public string OrderingPhysicians { get; set; }

        public string PhysicianCredentials { get; set; }
    }

    public class PhysicianOrderDTO
    {
        public string Name { get; set; }

        public int Identifier { get; set; }
    }
}
