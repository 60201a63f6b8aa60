/*
 * Holds eight quantity buttons for the client edit form, two small service calls, and a nested
 * cache of delegate fields with matching reader and grid-column setup methods. Each
 * ShowQuantityButton method opens one button's UI manager by calling ShowUIManager(true).
 * SaveDestination and GetClientBusinessHours pass straight through to the form's destination and
 * client services. DelegateCache pairs static delegate fields with instance methods on one shared
 * Instance. Its readers pull plain values out of text, rating, check, spin and address controls,
 * and its Configure methods set captions, widths and visibility on client grid columns through a
 * fluent builder.
 */
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {


        /// <summary>
        /// The ShowQuantityButton methods do not follow the order of these fields. One shows
        /// firstQuantityButton, Two integrationsButton, Three contactsButton, Four
        /// fourthQuantityButton, Five destinationsButton, Six quantityButtonOne, Seven
        /// eighthQuantityButton and Eight confidentialButton. Check this mapping before renaming or
        /// reordering either side.
        /// </summary>
        private ExpressQuantityButton destinationsButton;
        private ExpressQuantityButton quantityButtonOne;
        private ExpressQuantityButton firstQuantityButton;
        private ExpressQuantityButton confidentialButton;
        private ExpressQuantityButton integrationsButton;
        private ExpressQuantityButton contactsButton;
        private ExpressQuantityButton fourthQuantityButton;
        private ExpressQuantityButton eighthQuantityButton;

        /// <summary>
        /// Hands the DTO directly to destinationService.Insert with no checks in this method.
        /// Whether a duplicate or incomplete destination is refused is left to that service, and
        /// nothing is returned to the caller.
        /// </summary>
        private void SaveDestination(DestinationDTO destination)
        {
            destinationService.Insert(destination);
        }

        /// <summary>
        /// Reads SelectedId.Value, so a client must already be selected before this is called. If
        /// SelectedId is a nullable int holding no value, .Value throws InvalidOperationException
        /// instead of returning an empty range.
        /// </summary>
        private TimeRange GetClientBusinessHours()
        {
            return clientService.GetBusinessHours(SelectedId.Value);
        }

        /// <summary>
        /// Passes true to ShowUIManager, as do all eight Show methods. No method here passes false.
        /// </summary>
        private void ShowQuantityButtonOne()
        {
            firstQuantityButton.ShowUIManager(true);
        }

        private void ShowQuantityButtonTwo()
        {
            integrationsButton.ShowUIManager(true);
        }

        private void ShowQuantityButtonThree()
        {
            contactsButton.ShowUIManager(true);
        }

        private void ShowQuantityButtonFour()
        {
            fourthQuantityButton.ShowUIManager(true);
        }

        private void ShowQuantityButtonFive()
        {
            destinationsButton.ShowUIManager(true);
        }

        private void ShowQuantityButtonSix()
        {
            quantityButtonOne.ShowUIManager(true);
        }

        private void ShowQuantityButtonSeven()
        {
            eighthQuantityButton.ShowUIManager(true);
        }

        private void ShowQuantityButtonEight()
        {
            confidentialButton.ShowUIManager(true);
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These static fields have no initializers, so each stays null until something assigns
            /// it. Their signatures match the instance methods below: for example,
            /// EnumValueFormatter matches EnumToText, ClientQueryFilter matches PassThroughClients,
            /// and RatingIsEmptyTest matches IsRatingEmpty. Instance methods can only be bound to a
            /// delegate through an object, which Instance supplies. [Serializable] concerns
            /// instance state only, and the class keeps none.
            /// </summary>
            public static Converter<object, string> EnumValueFormatter;
            public static Func<IQueryable<Client>, IQueryable<Client>> ClientQueryFilter;
            public static Func<AdvancedTextEdit, string> TextEditValueGetter;
            public static Func<RatingControl, int> RatingValueGetter;
            public static Func<RatingControl, bool> RatingIsEmptyTest;
            public static Func<AdvancedTextEdit, string> TextEditValueGetter2;
            public static Func<AdvancedTextEdit, string> TextEditValueGetter3;
            public static Func<CheckEdit, bool> CheckEditCheckedTest;
            public static Func<CheckEdit, bool> CheckEditCheckedTest2;
            public static Func<SpinEdit, int> SpinEditValueGetter;
            public static Func<SpinEdit, bool> SpinEditIsZeroTest;
            public static Func<AdvancedTextEdit, string> TextEditValueGetter4;
            public static Func<AdvancedTextEdit, string> TextEditValueGetter5;
            public static Func<CheckEdit, bool> CheckEditCheckedTest3;
            public static Func<CheckEdit, bool> CheckEditCheckedTest4;
            public static Func<CheckEdit, bool> CheckEditCheckedTest5;
            public static Func<CheckEdit, bool> CheckEditCheckedTest6;
            public static Func<AdvancedTextEdit, string> TextEditValueGetter6;
            public static Func<AdvancedTextEdit, string> TextEditValueGetter7;
            public static Func<AdvancedTextEdit, string> TextEditValueGetter8;
            public static Func<ExpressAddressControl, int?> AddressZipCodeIdGetter;
            public static Func<ExpressAddressControl, string> AddressZipCodeExtraGetter;
            public static Func<ExpressAddressControl, int?> AddressCityIdGetter;
            public static Func<ExpressAddressControl, int?> AddressStateIdGetter;
            public static Func<ExpressAddressControl, int?> AddressCountryIdGetter;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientTextSetter;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientTextSetter2;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientTextSetter3;
            public static Action<GridColumnBuilder2<ClientDTO, int?>> ClientNullableIntSetter;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientTextSetter4;
            public static Action<GridColumnBuilder2<ClientDTO, int?>> ClientNullableIntSetter2;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientTextSetter5;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientTextSetter6;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientTextSetter7;
            public static Action<GridColumnBuilder2<ClientDTO, int>> ClientIntSetter;
            public static Action<GridColumnBuilder2<ClientDTO, string>> ClientTextSetter8;
            public static Action<GridColumnBuilder2<PriceRuleRelationSource, string>> EntityTextSetter;
            public static Action<GridColumnBuilder2<PriceRuleRelationSource, string>> BillToColumnHandler;
            public static Action<GridColumnConfigurator<PriceRuleRelationSource>> EntityResetAction;
            public static Action<GridColumnBuilder2<PriceRuleRelationSource, string>> EntityTextSetter3;
            public static Action<GridColumnBuilder2<PriceRuleRelationSource, string>> BillToSortAction;
            public static Action<GridColumnConfigurator<PriceRuleRelationSource>> EntityResetAction2;
            public static Action<IDtoQuery<PriceRuleRelationDTO, PriceRuleRelationSource>> PriceRuleRelationSetter;
            public static Func<ClientBillingComment, DateTime> ClientCommentDateGetter;
            public static Action<GridColumnBuilder2<TestItem, string>> ChargeCodeNameAction;
            public static Action<GridColumnBuilder2<TestItem, string>> ChargeCodeDisplayAction;
            public static Action<GridColumnConfigurator<TestItem>> ChargeCodeSortAction;
            public static Action<GridColumnBuilder2<TestItem, string>> CommentTextSetter3;
            public static Action<GridColumnBuilder2<TestItem, string>> CommentTextSetter4;
            public static Action<GridColumnConfigurator<TestItem>> ChargeCodeFilterAction;
            public static Action<IDtoQuery2<TestItem>> CommentRemoveAction;
            public static Func<M2MClientIntegrationPeerDTO, int> M2MPeerIdGetter;
            public static Action<GridColumnConfigurator<IntegrationPeerDTO>> IntegrationPeerResetAction;
            public static Action<GridColumnConfigurator<IntegrationPeerDTO>> IntegrationPeerResetAction2;
            public static Action<IDtoQuery2<IntegrationPeerDTO>> IntegrationPeerRemoveAction;
            public static Action<GridColumnBuilder2<ContactDTO, string>> ContactTextSetter;
            public static Action<GridColumnBuilder2<ContactDTO, string>> ContactTextSetter2;
            public static Action<GridColumnConfigurator<ContactDTO>> ContactResetAction;
            public static Action<GridColumnBuilder2<ContactDTO, string>> ContactTextSetter3;
            public static Action<GridColumnBuilder2<ContactDTO, string>> ContactTextSetter4;
            public static Action<GridColumnConfigurator<ContactDTO>> ContactResetAction2;
            public static Action<IDtoQuery2<ContactDTO>> ContactRemoveAction;
            public static Action<GridColumnBuilder2<SalesmanDTO, string>> SalesmanLastNameSetter;
            public static Action<GridColumnBuilder2<SalesmanDTO, string>> SalesmanFirstNameSetter;
            public static Action<GridColumnConfigurator<SalesmanDTO>> SalesmanDefaultSort;
            public static Action<GridColumnBuilder2<SalesmanDTO, string>> SalesmanLastNameSortSetter;
            public static Action<GridColumnBuilder2<SalesmanDTO, string>> SalesmanFirstNameSortSetter;
            public static Action<GridColumnConfigurator<SalesmanDTO>> SalesmanResetAction2;
            public static Action<IDtoQuery2<SalesmanDTO>> SalesmanRemoveAction;
            public static Action<GridColumnBuilder2<DestinationDTO, string>> DestinationNameSetter;
            public static Action<GridColumnBuilder2<DestinationDTO, DestinationType>> DestinationTypeSetter;
            public static Action<GridColumnBuilder2<DestinationDTO, string>> DestinationSetter;
            public static Action<GridColumnConfigurator<DestinationDTO>> DestinationDefaultSort;
            public static Action<GridColumnBuilder2<DestinationDTO, string>> DestinationCodeSort2;
            public static Action<GridColumnBuilder2<DestinationDTO, DestinationType>> DestinationTypeSetter2;
            public static Action<GridColumnBuilder2<DestinationDTO, string>> DestinationNameSort;
            public static Action<GridColumnConfigurator<DestinationDTO>> DestinationCodeSort;
            public static Action<IDtoQuery2<DestinationDTO>> DestinationRemoveAction;
            public static Action<GridColumnBuilder2<TestItem, string>> CatalogNameSort;
            public static Action<GridColumnConfigurator<TestItem>> CatalogCodeFilter;
            public static Action<GridColumnBuilder2<TestItem, string>> CatalogNameFilter;
            public static Action<GridColumnConfigurator<TestItem>> CatalogCodeOrder;
            public static Action<IDtoQuery2<TestItem>> TypeRemoveAction;
            public static Action<GridColumnBuilder2<TestSummary, string>> LisStatusSort;
            public static Action<GridColumnConfigurator<TestSummary>> LisCodeFilter;
            public static Action<GridColumnBuilder2<TestSummary, string>> CachedHandler;
            public static Action<GridColumnConfigurator<TestSummary>> LisCodeOrder;
            public static Action<IDtoQuery<TestWithoutRelationsDTO, TestSummary>> TestRecordSetter;

            /// <summary>
            /// Created once during type initialization and readonly, so every caller shares the
            /// same object. Because the class has no instance fields, that sharing carries no
            /// per-call state between callers.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Passes false as the second argument to EnumHelper.ValueToString. Its declared type
            /// is object, so any boxed value can be passed.
            /// </summary>
            internal string EnumToText(object value)
            {
                return EnumHelper.ValueToString(value, false);
            }

            /// <summary>
            /// Returns the query unchanged, so no Where or OrderBy is composed onto it. Being
            /// IQueryable, it is not enumerated here, and execution stays deferred to whoever
            /// consumes it.
            /// </summary>
            internal IQueryable<Client> PassThroughClients(IQueryable<Client> clients)
            {
                return clients;
            }

            internal string GetEditText(AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            /// <summary>
            /// The cast drops any fractional part, so a rating of 3.5 becomes 3 and 0.9 becomes 0.
            /// As a result, a nonzero rating below one still converts to 0 here, even though
            /// IsRatingEmpty reports it as not empty.
            /// </summary>
            internal int GetRatingAsInt(RatingControl control)
            {
                return (int)control.Rating;
            }

            /// <summary>
            /// True only when Rating compares equal to zero. Because decimal equality ignores
            /// scale, 0.0 also counts as empty, while 0.5 does not.
            /// </summary>
            internal bool IsRatingEmpty(RatingControl control)
            {
                return control.Rating == decimal.Zero;
            }

            internal string GetEditText2(AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            internal string GetEditText3(AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            internal bool IsChecked(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            /// <summary>
            /// Tests CheckState rather than Checked, so it singles out the third, indeterminate
            /// state that a plain bool reading from IsChecked cannot express.
            /// </summary>
            internal bool IsIndeterminate(CheckEdit checkEdit)
            {
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            /// <summary>
            /// The explicit decimal-to-int cast truncates toward zero, so 2.9 gives 2 and -2.9
            /// gives -2. A value outside the int range throws OverflowException rather than
            /// wrapping.
            /// </summary>
            internal int GetSpinInt(SpinEdit edit)
            {
                return (int)edit.Value;
            }

            /// <summary>
            /// Exact decimal comparison, so 0.00 counts as zero while 0.01 does not. Note that
            /// GetSpinInt would still turn 0.01 into 0.
            /// </summary>
            internal bool IsSpinZero(SpinEdit edit)
            {
                return edit.Value == decimal.Zero;
            }

            internal string GetEditText4(AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            internal string GetEditText5(AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            internal bool IsChecked2(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            internal bool IsIndeterminate2(CheckEdit checkEdit)
            {
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            internal bool IsChecked3(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            internal bool IsIndeterminate3(CheckEdit checkEdit)
            {
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            /// <summary>
            /// The null-conditional operator short-circuits the whole chain, so a null EditValue
            /// yields null instead of an exception. Any other value is converted with ToString and
            /// has its surrounding whitespace removed, e.g. "  AB12 " becomes "AB12".
            /// </summary>
            internal string GetEditTrimmedValue(AdvancedTextEdit edit)
            {
                return edit.EditValue?.ToString().Trim();
            }

            /// <summary>
            /// Produces the same results as GetEditTrimmedValue, with the null check written out.
            /// Null gives null, and "  x " gives "x".
            /// </summary>
            internal string GetEditValueTrimmedOrNull(AdvancedTextEdit edit)
            {
                object value = edit.EditValue;
                if (value == null)
                {
                    return null;
                }
                return value.ToString().Trim();
            }

            /// <summary>
            /// Reads Text rather than EditValue and has no null check, so unlike the two methods
            /// above it never returns null for a null value. An all-blank entry becomes the empty
            /// string.
            /// </summary>
            internal string GetEditTextTrimmed(AdvancedTextEdit edit)
            {
                return edit.Text.Trim();
            }

            /// <summary>
            /// The zip, city, state and country readers return the control's ids as nullable ints.
            /// Null passes through unchanged, so a caller can tell an unset field from a real id.
            /// </summary>
            internal int? GetZipCodeId(ExpressAddressControl address)
            {
                return address.ZipCodeId;
            }

            internal string GetZipCodeExtra(ExpressAddressControl address)
            {
                return address.ZipCodeExtra;
            }

            internal int? GetCityId(ExpressAddressControl address)
            {
                return address.CityId;
            }

            internal int? GetStateId(ExpressAddressControl address)
            {
                return address.StateId;
            }

            internal int? GetCountryId(ExpressAddressControl address)
            {
                return address.CountryId;
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<ClientDTO, string> column)
            {
                // AutoSizeMode NotSet leaves sizing to the column's inherited default, so the
                // width of 100 set last is the width requested. The caption comes from
                // ResourceStrings by numeric id.
                column.WithCaption(ResourceStrings.GetString2(160893)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal void ConfigureWideColumn(GridColumnBuilder2<ClientDTO, string> column)
            {
                // Same chain as ConfigureNameColumn, but with a different caption id and a width
                // of 300 instead of 100.
                column.WithCaption(ResourceStrings.GetString2(160931)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(300);
            }

            internal void ConfigureHiddenColumn(GridColumnBuilder2<ClientDTO, string> column)
            {
                // Sets only the caption. Width, sizing and visibility stay at whatever defaults
                // the builder supplies.
                column.WithCaption(ResourceStrings.GetString2(285799));
            }

            internal void ConfigureNullableColumn(GridColumnBuilder2<ClientDTO, int?> column)
            {
                // WithVisible(false) hides the column in the grid, and HideFromCustomization also
                // keeps it out of the user's column chooser. It can only be shown again through
                // code.
                column.WithCaption(ResourceStrings.GetString2(6020)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureRemovedColumn(GridColumnBuilder2<ClientDTO, string> column)
            {
                // Like ConfigureHiddenColumn, sets just a caption from a resource id and changes
                // nothing else about the column.
                column.WithCaption(ResourceStrings.GetString2(285700));
            }
        }
    }
}
