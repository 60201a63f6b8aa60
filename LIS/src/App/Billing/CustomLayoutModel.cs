/*
 * Holds a custom layout's name and description, the user id and FormEnum form it belongs to, and
 * the layout itself as raw bytes.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

internal class CustomLayoutModel : LISDTO
{
    #region Public Properties

    public string Name { get; set; }
    public string Description { get; set; }
    public int UserId { get; set; }
    public FormEnum Form { get; set; }
    public byte[] Layout { get; set; }

    #endregion Public Properties
}
