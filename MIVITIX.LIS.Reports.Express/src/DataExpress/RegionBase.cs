/*
 * Serves as a base for report regions, hiding client-confidential tests and formatting physician
 * identifiers. It keeps a confidential-test list, which is never null after construction, and an
 * optional lookup keyed by order id and then by physician id.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using System;
using MIVITIX.LIS.Reports.Express.ViewModels;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public class RegionBase
    {
        private IEnumerable<ClientConfidentialTestDTO> _clientConfidentialTests;
        private Dictionary<int, Dictionary<int, PhysicianOrderDTO>> _physicians;

        public RegionBase(IEnumerable<ClientConfidentialTestDTO> confidentialTests, Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicians = null)
        {
            _clientConfidentialTests = confidentialTests ?? new List<ClientConfidentialTestDTO>();
            _physicians = physicians;
        }

        /// <summary>
        /// Drops a test when its TestId appears in the Tests of any confidential entry whose
        /// ClientId equals the order's PatientClientId. For example, if client 5 lists test 12,
        /// test 12 is hidden only on orders for client 5.
        /// </summary>
        protected IEnumerable<M2MOrderTest> GetTestwithoutConfidentials(IEnumerable<M2MOrderTest> tests)
        {
            return tests
                    .Where(m2m => !_clientConfidentialTests.Where(cft => cft.ClientId == m2m.Order.PatientClientId).SelectMany(cft => cft.Tests).Contains(m2m.TestId));
        }

        protected bool HaveConfidentialTests
        {
            get { return _clientConfidentialTests.Any(); }
        }

        /// <summary>
        /// Returns an empty string unless the lookup exists, physicianId has a value, and both the
        /// order and physician keys are found. Otherwise the identifier comes back prefixed with "
        /// - ".
        /// </summary>
        protected string GetPhysicianIdentifier(int orderId, int? physicianId)
        {
            if(_physicians == null || !physicianId.HasValue || !_physicians.ContainsKey(orderId))
                return string.Empty;
            
            if (!_physicians[orderId].ContainsKey(physicianId.Value))
                return string.Empty;

            return $" - {_physicians[orderId][physicianId.Value].Identifier}";
        }
    }
}
