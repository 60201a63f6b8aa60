/*
 * Two plain data holders: a group that carries up to three picked test entries, and the entry type
 * itself with a code, a name and two boolean flags. Neither class validates or links its values;
 * callers set and read them directly through properties.
 */
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    /// <summary>
    /// Nothing fills the three slots on creation, so each of First, Second and Third stays null
    /// until a caller assigns it.
    /// </summary>
    internal class PickedInfoGroup
    {
        
        LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels.BlankRequisitionTestPickedInfo first;
        LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels.BlankRequisitionTestPickedInfo second;
        LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels.BlankRequisitionTestPickedInfo third;

        public LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels.BlankRequisitionTestPickedInfo First { get => first; set => first = value; }
        public LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels.BlankRequisitionTestPickedInfo Second { get => second; set => second = value; }
        public LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels.BlankRequisitionTestPickedInfo Third { get => third; set => third = value; }
    }
}

namespace LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels
{
    public class BlankRequisitionTestPickedInfo : LISDTO
    {
        /// <summary>
        /// Does nothing, so a new instance has null Code and Name and both flags false.
        /// </summary>
        public BlankRequisitionTestPickedInfo( )
        {
        }
        
        
        string code;
        string name;
        /// <summary>
        /// CheckState and IsSelected are stored separately, and setting one never changes the
        /// other.
        /// </summary>
        bool checkState;
        bool isSelected;

        public string Code { get => code; set => code = value; }
        public string Name { get => name; set => name = value; }
        public bool CheckState { get => checkState; set => checkState = value; }
        public bool IsSelected { get => isSelected; set => isSelected = value; }
    }
}
