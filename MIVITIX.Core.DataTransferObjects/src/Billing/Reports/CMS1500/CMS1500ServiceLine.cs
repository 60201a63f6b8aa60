/*
 * Describes one service line of a CMS-1500 claim: invoice and charge identity, collection date,
 * place of service, CPT code, ordering and rendering physicians, and price and unit count. It also
 * holds up to four modifiers and four diagnoses with their pointers. The Dx*code and Mod*code
 * properties flatten the optional modifier and diagnosis objects into plain code strings for
 * output.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500
{
    public class CMS1500ServiceLine
    {
        public int InvoiceId { get; set; }

        public DateTime? CollectionDate { get; set; }

        public string PlaceOfService { get; set; }

        public string CptCode { get; set; }

        public OrderingPhysicianDTO OrderingPhysician { get; set; }
        public OrderingPhysicianDTO RenderingProvider { get; set; }

        public BillingCharge ChargeType { get; set; }
        public int ChargeId { get; set; }

        public BillingChargeStatus ChargeStatus { get; set; }

        /// <summary>
        /// Four fixed slots each for modifiers and diagnoses; any slot may be left null.
        /// </summary>
        public ModifierInsuranceDTO Modifier1 { get; set; }
        public ModifierInsuranceDTO Modifier2 { get; set; }
        public ModifierInsuranceDTO Modifier3 { get; set; }
        public ModifierInsuranceDTO Modifier4 { get; set; }

        public DiagnosisInsuranceDTO Diagnosis1 { get; set; }
        public DiagnosisInsuranceDTO Diagnosis2 { get; set; }
        public DiagnosisInsuranceDTO Diagnosis3 { get; set; }
        public DiagnosisInsuranceDTO Diagnosis4 { get; set; }

        /// <summary>
        /// The pointer strings are stored on their own and are not derived from the Diagnosis slots
        /// here.
        /// </summary>
        public string DiagnosisPointer1 { get; set; }
        public string DiagnosisPointer2 { get; set; }
        public string DiagnosisPointer3 { get; set; }
        public string DiagnosisPointer4 { get; set; }
        public decimal Price { get; set; }

        /// <summary>
        /// A null slot gives an empty string instead of throwing; a set slot passes its Code
        /// through, which may itself be null. Dx2code to Dx4code do the same for their own slots.
        /// </summary>
        public string Dx1code
        {
            get
            {
                if (this.Diagnosis1 == null)
                {
                    return string.Empty;
                }
                return this.Diagnosis1.Code;
            }
        }

        public string Dx2code
        {
            get
            {
                if (this.Diagnosis2 == null)
                {
                    return string.Empty;
                }
                return this.Diagnosis2.Code;
            }
        }

        public string Dx3code
        {
            get
            {
                if (this.Diagnosis3 == null)
                {
                    return string.Empty;
                }
                return this.Diagnosis3.Code;
            }
        }

        public string Dx4code
        {
            get
            {
                if (this.Diagnosis4 == null)
                {
                    return string.Empty;
                }
                return this.Diagnosis4.Code;
            }
        }

        /// <summary>
        /// Same pattern for modifiers: empty for a null slot, otherwise the modifier's Code, with
        /// Mod2code to Mod4code following suit.
        /// </summary>
        public string Mod1code
        {
            get
            {
                if (this.Modifier1 == null)
                {
                    return string.Empty;
                }
                return this.Modifier1.Code;
            }
        }

        public string Mod2code
        {
            get
            {
                if (this.Modifier2 == null)
                {
                    return string.Empty;
                }
                return this.Modifier2.Code;
            }
        }

        public string Mod3code
        {
            get
            {
                if (this.Modifier3 == null)
                {
                    return string.Empty;
                }
                return this.Modifier3.Code;
            }
        }

        public string Mod4code
        {
            get
            {
                if (this.Modifier4 == null)
                {
                    return string.Empty;
                }
                return this.Modifier4.Code;
            }
        }

        public int UnitCount { get; set; }
        public string providerNPI { get; set; }

    }
}
