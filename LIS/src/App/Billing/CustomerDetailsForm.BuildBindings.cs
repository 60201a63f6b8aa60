/*
 * Connects a reference-laboratory editor to the controls of the owning CustomerDetailsForm.
 * BuildBindings adds the form's controls and callbacks to the editor and binds DTO properties to
 * its edit fields. It then registers BuildLabGrid to run once the query is built, which fills the
 * grid from Laboratories through ProjectToDto.
 */
using System;
using System.Linq;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;

namespace App.Billing
{
    internal partial class CustomerDetailsForm : GridForm
    {
        private sealed partial class ColumnBinderScope
        {
            /// <summary>
            /// Null until BuildBindings first runs. That call stores the BuildLabGrid delegate here
            /// so later calls reuse the same instance.
            /// </summary>
            public Action<EntityGrid<ReferenceLaboratory, ReferenceLabDTO>> ConfigureBinding;
            /// <summary>
            /// Must be set before any member runs, because every control, callback and service is
            /// read through it.
            /// </summary>
            public CustomerDetailsForm Owner;
            public Func<IQueryable<ReferenceLaboratory>, IQueryable<ReferenceLabDTO>> ProjectToDto;
            /// <summary>
            /// Must be set before the grid is built, since BuildLabGrid passes it on unchanged.
            /// </summary>
            public IQueryable<ReferenceLaboratory> Laboratories;

            internal IQueryable<ReferenceLaboratory> GetAllReferenceLabs() => Owner.labService.GetAllEntities();

            internal void BuildLabGrid(EntityGrid<ReferenceLaboratory, ReferenceLabDTO> grid) => CustomerDetailsForm.BuildLabGrid(grid, Laboratories, ProjectToDto);
            internal void BuildBindings(EntityEditor<ReferenceLaboratory,ReferenceLabDTO> editor)
            {
                // Wires the owner's ShowLaboratory, ApplyLaboratory, ClearFields and
                // ValidateFields as the editor's callbacks, so those owner methods run on the
                // editor's events.
                var s = editor.AddHeaderControls(new System.Windows.Forms.Control[] { this.Owner.codeEdit }).AddToolbarControls(new System.Windows.Forms.Control[] { this.Owner.contactsButton, this.Owner.pathologistCountButton, this.Owner.labDirectorsButton, this.Owner.clearButton, this.Owner.attachLogoButton, this.Owner.commentControl }).OnDtoLoaded(new Action<ReferenceLaboratory>(this.Owner.ShowLaboratory)).AddRowAction(new Action<ReferenceLaboratory, bool>(this.Owner.ApplyLaboratory)).AddEventHandler(new Action<object, EventArgs>(this.Owner.ClearFields), true).OnResultLoaded(new Action<ValidationState>(this.Owner.ValidateFields));
                // Each BindValue pairs a DTO property with the owner's edit control, read through
                // that control's Value.
                s.BindControl(w => w.Code, this.Owner.codeEdit, "", false, "", false, false).BindValue<string,AdvancedTextEdit>(w => w.Code, this.Owner.codeEdit, k => k.Value).BindValue(d => d.Name, this.Owner.nameEdit, j => j.Value).BindValue(d => d.MedicareProvider, this.Owner.medicareProviderEdit, r => r.Value).BindValue(d => d.MedicareSubmitter, this.Owner.medicareSubmitterEdit, r => r.Value).BindValue(d => d.MedicaidProvider, this.Owner.medicaidProviderEdit, r => r.Value).BindValue(d => d.MedicaidSubmitter, this.Owner.medicaidSubmitterEdit, r => r.Value).BindValue(d => d.CLIA, this.Owner.cliaEdit, r => r.Value).BindValue(d => d.NPI, this.Owner.npiEdit, r => r.Value).BindValue(d => d.OtherProviders, this.Owner.otherProvidersEdit, r => r.Value).BindValue(d => d.MedicaidSubmitter, this.Owner.medicaidSubmitterEdit, r => r.Value).BindValue(d => d.Phone, this.Owner.phoneEdit, r => r.Value).BindValue(d => d.Fax, this.Owner.faxEdit, r => r.Value).BindValue(d => d.FederalId, this.Owner.federalIdEdit, r => r.Value).BindValue(d => d.Email, this.Owner.emailEdit, r => r.Value).OnQueryBuilt(this.ConfigureBinding ?? (this.ConfigureBinding = new Action<EntityGrid<ReferenceLaboratory,ReferenceLabDTO>>(this.BuildLabGrid)));
            }
        }
    }
}
