/*
 * Places one Test on a blank requisition setting at an integer Order. The constructor defaults
 * ShowChildren to "No" and Level to "Level 1", both kept as free strings rather than enums, so a
 * caller can store any text.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;

public class M2MBlankRequisitionSettingTest : LISEntity
{
    public M2MBlankRequisitionSettingTest()
    {
        ShowChildren = "No";
        Level = "Level 1";
    }

    public int BlankRequisitionSettingId { get; set; }
    public virtual BlankRequisitionSetting BlankRequisitionSetting { get; set; }
    
    public int TestId { get; set; }
    public virtual Test Test { get; set; }
       
    public int Order { get; set; }

    public string ShowChildren { get; set; }
    public string Level { get; set; }
}
