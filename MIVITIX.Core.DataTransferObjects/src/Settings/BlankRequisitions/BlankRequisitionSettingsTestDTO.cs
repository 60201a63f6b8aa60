/*
 * Describes one test on a blank requisition, combining the link record's order, show-children and
 * level values with the test's code, names and type. The entity constructor reads both the link
 * and its Test, so e.Test must be loaded.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions
{
    public class BlankRequisitionSettingsTestDTO : LISDTO
    {
        //DTO to  BlankRequisitionSetting
        public int BlankRequisitionSettingId { get; set; }

        public int TestId { get; set; }

        public int Order { get; set; }

        public string ShowChildren { get; set; }

        public string Level { get; set; }

        //DTO to Test
        public string TestCode { get; set; }

        public string TestName { get; set; }

        public string TestShortName { get; set; }

        public TestType TestTypeEnum { get; set; }

        public string TestType { get; set; }

        public BlankRequisitionSettingsTestDTO()
        {
        }

        public BlankRequisitionSettingsTestDTO(M2MBlankRequisitionSettingTest e)
        {
            Id = e.Id;
            Active = e.Active;

            BlankRequisitionSettingId = e.BlankRequisitionSettingId;

            Order = e.Order;
            ShowChildren = e.ShowChildren;
            Level = e.Level;

            TestId = e.TestId;
            TestCode = e.Test.Code;
            TestName = e.Test.Name;
            TestShortName = e.Test.ShortName;
            TestTypeEnum = e.Test.Type;
            // Keeps the type name in upper case beside the enum value, so Microbiology becomes
            // MICROBIOLOGY. A value with no named member makes GetName return null, and the
            // null-conditional then leaves TestType null.
            TestType = Enum.GetName(typeof(TestType), e.Test.Type)?.ToUpperInvariant();
        }
    }
}
