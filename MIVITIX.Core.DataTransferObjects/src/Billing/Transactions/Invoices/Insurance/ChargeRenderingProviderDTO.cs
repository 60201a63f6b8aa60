/*
 * Holds a charge's rendering provider as either a physician id or a lab id, with a display name
 * and a change flag.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance
{
    public class ChargeRenderingProviderDTO
    {
        public int? RenderingProviderPhysicianId { get; set; }
        public int? RenderingProviderLabId { get; set; }
        public bool HasChange { get; set; }
        public string RenderingProviderName { get; set; }

        public ChargeRenderingProviderDTO()
        {
        }

        /// <summary>
        /// The physician takes precedence: if both are given, only the physician's id and name are
        /// copied and the lab is ignored. If both are null, every property stays null and HasChange
        /// stays false.
        /// </summary>
        public ChargeRenderingProviderDTO(RenderingProviderDTO physician, RenderingProviderDTO lab)
        {
            if (physician != null)
            {
                RenderingProviderPhysicianId = physician.RenderingProviderId;
                RenderingProviderName = physician.RenderingProviderName;
                return;
            }

            if (lab != null)
            {
                RenderingProviderLabId = lab.RenderingProviderId;
                RenderingProviderName = lab.RenderingProviderName;
            }
        }
    }
}
