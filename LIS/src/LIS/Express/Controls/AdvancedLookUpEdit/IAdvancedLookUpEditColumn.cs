using DevExpress.Data;
using DevExpress.XtraEditors.Repository;

namespace LIS.Express.Controls.AdvancedLookUpEdit
{
    /// <summary>
    /// Contract for a specialized lookup edit with advanced column options
    /// </summary>
    public interface IAdvancedLookUpEditColumn
    {
        /// <summary>
        /// Add a new column to the lookup edit
        /// </summary>
        /// <param name="caption">Visual description of the  column</param>
        /// <param name="field">Field of the element to be displayed on the lookup edit</param>
        IAdvancedLookUpEditColumn AddColumn(string caption, string field);
    }
}
