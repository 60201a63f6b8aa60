using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.BlankRequisitions
{
    public class DAOBlankRequisitionSettingTest : DAO<M2MBlankRequisitionSettingTest>, IDAOBlankRequisitionSettingTest
    {
        public DAOBlankRequisitionSettingTest(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// The tests of the blank requisition settings of one client, in their set order.
        /// </summary>
        public IList<BlankRequisitionSettingsTestDTO> GetBlankRequisitionSettingTest(int clientId)
        {
            return Projection(GetActives().Where(x => x.BlankRequisitionSetting.ClientId == clientId)).ToList();
        }

        public IList<M2MBlankRequisitionSettingTest> GetBlankRequisitionSettingTestEntities(IEnumerable<int> ids)
        {
            return GetById(ids).ToList();
        }

        public IList<BlankRequisitionSettingsTestDTO> GetAllBlankRequisitionSettingTest()
        {
            return Projection(GetActives()).ToList();
        }

        public int AddBlankRequisitionSettingTestDTO(BlankRequisitionSettingsTestDTO dto)
        {
            return Insert(new M2MBlankRequisitionSettingTest
            {
                Active = true,
                BlankRequisitionSettingId = dto.BlankRequisitionSettingId,
                TestId = dto.TestId,
                Order = dto.Order,
                ShowChildren = dto.ShowChildren,
                Level = dto.Level
            });
        }

        public void RemoveBlankRequisitionSettingTest(int settingId, IEnumerable<int> TestIds)
        {
            var ids = TestIds.ToList();
            foreach (var link in GetAll().Where(x => x.BlankRequisitionSettingId == settingId && ids.Contains(x.TestId)).ToList())
            {
                _context.GetRepository<M2MBlankRequisitionSettingTest>().Delete(link);
            }

            _context.Commit(true);
        }

        private static IQueryable<BlankRequisitionSettingsTestDTO> Projection(IQueryable<M2MBlankRequisitionSettingTest> data)
        {
            return data.OrderBy(x => x.Order).Select(x => new BlankRequisitionSettingsTestDTO
            {
                Id = x.Id,
                Active = x.Active,
                RowVersion = x.RowVersion,
                BlankRequisitionSettingId = x.BlankRequisitionSettingId,
                TestId = x.TestId,
                Order = x.Order,
                ShowChildren = x.ShowChildren,
                Level = x.Level,
                TestCode = x.Test.Code,
                TestName = x.Test.Name,
                TestShortName = x.Test.ShortName,
                TestTypeEnum = x.Test.Type
            });
        }
    }
}
