/*
 * Internal bill-to choice for clients: Insurance, Client or Patient.
 */
namespace LIS.Express.Forms.MasterFiles.Clients
{
    internal enum RadioBillTo
    {
        Insurance,
        Client,
        Patient
    }
}
