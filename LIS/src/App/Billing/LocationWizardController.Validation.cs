using System.Data.Entity;
using System.Linq;

namespace App.Billing
{
    partial class LocationEditForm : GridForm
    {
        #region Methods

		#endregion
   }
}
