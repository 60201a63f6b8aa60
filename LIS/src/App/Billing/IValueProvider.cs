/*
 * Supplies an untyped value together with the control that hosts it.
 */
using System.Windows.Forms;

namespace App.Billing
{
    internal interface IValueProvider
    {
        object GetValue();
        Control GetHostControl();
    }
}
