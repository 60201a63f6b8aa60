using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace App.Billing
{
    internal partial class TestReferenceLabForm
    {
        /// <summary>
        /// The save button of the form saves the test.
        /// </summary>
        private void OnRefreshRequestedAsync(object sender, EventArgs e)
        {
            SaveTest();
        }

        /// <summary>
        /// The test being saved and the service that stores it.
        /// </summary>
        private sealed class SplashState
        {
            public TestReferenceLabDTO Test;

            public MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs.TestReferenceLabServices LabServices;

            internal bool EditTest()
            {
                return LabServices.Edit(Test);
            }

            internal bool AddTest()
            {
                return LabServices.Add(Test);
            }
        }

        /// <summary>
        /// Reads the saved test's comments.
        /// </summary>
        private sealed class CommentsLoadContext
        {
            public TestReferenceLabForm Form;

            public MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs.TestReferenceLabServices LabServices;

            internal TestReferenceLabCommentsDTO LoadComments()
            {
                return LabServices.GetComments(Form.savedTestId.Value);
            }
        }

        private sealed partial class LocationFilterContext
        {
            /// <summary>
            /// The location list shows the reference lab's active locations: code, name and
            /// status, keyed by id and showing the name.
            /// </summary>
            internal void ApplyLocationFilter(LookupEditor<LocationRefLabDTO> editor)
            {
                editor.SetSource(LocationRefLabs, null, ResourceStrings.GetString2(82514))
                      .SetDisplayMember(ExpressionHelper.GetExpressionPath<LocationRefLabDTO, string>(l => l.Name))
                      .SetValueMember(ExpressionHelper.GetExpressionPath<LocationRefLabDTO, int>(l => l.Id))
                      .AddColumn(l => l.Code, null, null, null, null)
                      .AddColumn(l => l.Name, null, null, null, null)
                      .AddColumn(l => l.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
            }
        }

        /// <summary>
        /// The result billing-code lookup offers the given CPT codes (code, name, status) with
        /// check-box multi-select, so one test can carry several codes.
        /// </summary>
        private static void ApplyResultCptFilter(GridLookUpBuilder<M2MTestRefLabResultBillingCptCodeDTO, CptCodeDTO> builder, IQueryable<CptCodeDTO> cptCodes)
        {
            builder.WithSource(cptCodes, null, ResourceStrings.GetString2(82514))
                   .WithDisplayMember(ResourceStrings.GetString2(160931))
                   .WithValueMember(ResourceStrings.GetString2(82514))
                   .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                   .AddColumn(c => c.Code, null, null, null, null)
                   .AddColumn(c => c.Name, null, null, null, null)
                   .AddColumn(c => c.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        /// <summary>
        /// The CPT codes offered by the order billing-code lookup.
        /// </summary>
        private sealed class CptCodeLookupState
        {
            public IQueryable<CptCodeDTO> CptCodes;

            internal void ApplyPrimaryCptFilter(GridLookUpBuilder<M2MTestRefLabOrderBillingCptCodeDTO, CptCodeDTO> builder)
            {
                builder.WithSource(CptCodes, null, ResourceStrings.GetString2(82514))
                       .WithDisplayMember(ResourceStrings.GetString2(160931))
                       .WithValueMember(ResourceStrings.GetString2(82514))
                       .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                       .AddColumn(c => c.Code, null, null, null, null)
                       .AddColumn(c => c.Name, null, null, null, null)
                       .AddColumn(c => c.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
            }
        }
    }
}
