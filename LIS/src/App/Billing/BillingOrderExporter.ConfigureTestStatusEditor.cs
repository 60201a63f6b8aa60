using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderExporter
    {
        /// <summary>
        /// The test status column only shows the status: the editor is read-only, applies to every
        /// row and displays the status name in words instead of the enum member name.
        /// </summary>
        private void ConfigureTestStatusEditor(ColumnEditorBuilder<TestItem, TestStatus> editor)
        {
            editor
                .WithReadOnly(true)
                .WithFilter(item => true)
                .WithCustomDisplayText((sender, e) =>
                {
                    if (e.Value is TestStatus status)
                        e.DisplayText = EnumHelper.ValueToString(status, false);
                });
        }
    }
}
