/*
 * Copies the test links of a client's blank requisition settings onto one target setting, through
 * a unit of work that the service creates itself and releases in Dispose. The copy runs in four
 * steps: read the links, delete the target's current links, insert new rows, and finish with one
 * BulkCommit.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions
{
    public class BlankRequisitionSettingServices : IBlankRequisitionSettingServices
    {
        #region Private Fields

        /// <summary>
        /// Created in the constructor from the connection string and released by Dispose.
        /// </summary>
        private readonly Domain.Data.IUnitOfWork _context;

        #endregion Private Fields

        #region Public Constructors

        public BlankRequisitionSettingServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #endregion Public Constructors

        #region Public Methods
        public void Dispose()
            => _context?.Dispose();

        public void CopyBlankRequisitionSetting(int clientId, int blankRequisitionSettingId)
        {
            // Gathers every test link of every setting with this client id. The list is
            // materialised so it can be checked first and then iterated after the delete.
            var blankRquisistionSettingsTestsToCopy = _context.GetRepository<BlankRequisitionSetting>().GetAll(false)
                                                        .Where(t => t.ClientId == clientId)
                                                        .SelectMany(t => t.M2MBlankRequisitionSettingTests).ToList();

            // If the target setting is itself one of the client's settings that has links, nothing
            // is deleted or copied.
            if (blankRquisistionSettingsTestsToCopy.Any(t => t.BlankRequisitionSettingId == blankRequisitionSettingId))
                return;

            var blankRquisistionSettingsToDetete = _context.GetRepository<M2MBlankRequisitionSettingTest>().GetAll(false)
                                            .Where(t => t.BlankRequisitionSettingId == blankRequisitionSettingId).ToList();

            _context.BulkDeleteMultiple(blankRquisistionSettingsToDetete);

            // One server timestamp is taken so that every copied row gets the same CreatedDate and
            // LastModifiedDate.
            var serverTime = _context.GetServerTime();

            foreach (var blankRquisistionSetting in blankRquisistionSettingsTestsToCopy)
            {
                // Each copy keeps TestId, Order, Level and ShowChildren from its source row but is
                // always marked Active.
                var newBlankRquisistionSetting = new M2MBlankRequisitionSettingTest
                {
                    BlankRequisitionSettingId = blankRequisitionSettingId,
                    TestId = blankRquisistionSetting.TestId,
                    Order = blankRquisistionSetting.Order,
                    Level = blankRquisistionSetting.Level,
                    ShowChildren = blankRquisistionSetting.ShowChildren,
                    Active = true,
                    CreatedDate = serverTime,
                    LastModifiedDate = serverTime
                };
                _context.Insert(newBlankRquisistionSetting);
            }

            _context.BulkCommit();
        }

        #endregion Public Methods
    }
}
