/*
 * Nested helper types of the client edit form: one binds the client grid and builds its bar menu,
 * and the others are small holders that carry a form reference, a service or input values for
 * destinations, price rules and confidential tests. The holders rely on the form for the current
 * client, reading Form.SelectedId.Value, so a client id must be selected before their methods run.
 * Their fields are public and are assigned from outside, so callers must fill them before calling
 * a method that reads them.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.MasterFiles.Clients.ClientAdditionalInfo;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Services.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        #region Grid

        private sealed partial class ClientBindingSetup
        {
            //ConfigureColumns: binds the client rows, sets up the grid columns and the bar menu
            internal void ConfigureColumns( EntityGrid<Client, ClientDTO> grid )
            {
                // The chain first binds the Clients rows with the grid projection and the FeedBack
                // source type, then turns on multi-select, then configures each column, choosing
                // the property with a lambda and its setup with a cached delegate. Every column
                // passes the same default values for the remaining positional arguments. The bar
                // item tree is added last, as one parent item with three child buttons.
                grid.BindRows( Clients, DAOClient.ClientGridProjection(), GridDataSourceType.FeedBack )
                    .WithMultiSelect( true )
                    .ConfigureColumn<string>( x => x.Code, DelegateCache.Instance.ConfigureNameColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<string>( x => x.Name, DelegateCache.Instance.ConfigureWideColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<string>( x => x.City, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<int?>( x => x.CityId, DelegateCache.Instance.ConfigureNullableColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<string>( x => x.State, DelegateCache.Instance.ConfigureRemovedColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<int?>( x => x.StateId, DelegateCache.Instance.ReadClientIdentifierColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<string>( x => x.Phone, DelegateCache.Instance.ReadClientNameColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<string>( x => x.Fax, DelegateCache.Instance.ReadClientCodeColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<string>( x => x.Email, DelegateCache.Instance.ReadClientDescriptionColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<int>( x => x.Rating, DelegateCache.Instance.ReadClientIntegerColumn, null, null, null, false, Priority2.None, null, false )
                    .ConfigureColumn<string>( x => x.StatusFormatted, DelegateCache.Instance.SetClientNameColumnWidth, null, null, null, false, Priority2.None, null, false )
                    .AddBarItemTree( new LISBarItem()
                    {
                        Name = ResourceStrings.GetString2( 211408 ),
                        Caption = ResourceStrings.GetString2( 186313 ),
                        Children = new List<LISBarItem>()
                        {
                            new LISBarItem()
                            {
                                // Captions and names come from resource string ids; each child
                                // button has an image and a click handler that runs on the owning
                                // form.
                                Caption = ResourceStrings.GetString2( 16329 ),
                                Name = ResourceStrings.GetString2( 304541 ),
                                Image = Resources.Attachment,
                                ClickEvent = new ItemClickEventHandler( Form.BarButtonCurrentDocuments_ItemClick )
                            },
                            new LISBarItem()
                            {
                                Caption = ResourceStrings.GetString2( 405202 ),
                                Name = ResourceStrings.GetString2( 311411 ),
                                Image = Resources.Blank_requisitions_16,
                                ClickEvent = new ItemClickEventHandler( Form.barButtonBlockClient_ItemClick )
                            },
                            new LISBarItem()
                            {
                                Caption = ResourceStrings.GetString2( 405255 ),
                                Name = ResourceStrings.GetString2( 311478 ),
                                Image = Resources.Price_rules_16,
                                ClickEvent = new ItemClickEventHandler( Form.ShowPriceRules )
                            }
                        }
                    } );
            } //ConfigureColumns Method
        }

        #endregion Grid

        #region Additional Info

        /// <summary>
        /// Holds only the additional-info view model, so it can be passed around as a single
        /// object.
        /// </summary>
        private sealed class AdditionalInfoContext
        {
            public ClientAdditionalInfoVM ClientInfoViewModel;
        }

        #endregion Additional Info

        #region Destinations

        /// <summary>
        /// Collects destinations together with a text summary of them; Form is used when the batch
        /// is saved.
        /// </summary>
        private sealed class DestinationBatch
        {
            public string DestinationSummary;
            public List<DestinationDTO> Destinations;
            public ClientEditForm Form;

            //AppendDestination: adds one line with the type and the address of the destination to the summary
            internal void AppendDestination( DestinationDTO destination )
            {
                // Builds one summary line: the formatted type header, then the Email for an Email
                // destination or the Fax for any other type, then a fixed resource string and a
                // newline. If DestinationSummary is still null, string concatenation treats it as
                // empty, so the first call starts the text.
                DestinationSummary = DestinationSummary
                    + string.Format( ResourceStrings.GetString2( 405286 ), destination.DestinationType )
                    + ( destination.DestinationType != DestinationType.Email ? destination.Fax : destination.Email )
                    + ResourceStrings.GetString2( 6227 )
                    + System.Environment.NewLine;
            } //AppendDestination Method

            //ProcessDestinations: saves every destination of the batch
            internal void ProcessDestinations()
            {
                // Passes each destination to Form.SaveDestination in list order; an empty list
                // saves nothing.
                Destinations.ForEach( Form.SaveDestination );
            } //ProcessDestinations Method
        }

        #endregion Destinations

        #region Price Rules

        /// <summary>
        /// Carries the form and the rule ids that the price-rule service calls need.
        /// </summary>
        private sealed class ClientSettingsClosure
        {
            public ClientEditForm Form;
            /// <summary>
            /// Must be set before SavePriceRules, which sends exactly this list for the selected
            /// client.
            /// </summary>
            public List<int> PriceRuleIds;

            //GetPriceRuleIds: price rules of the selected client together with those for all clients
            internal IEnumerable<int> GetPriceRuleIds()
            {
                // A new price-rule service is created through the provider service for each call
                // and is disposed when the using block ends.
                using ( IPriceRuleServices priceRuleServices = GlobalConfiguration.Current
                                                                                  .Services
                                                                                  .Get<IProviderService>()
                                                                                  .Create<PriceRuleServices>() )
                {
                    IList<int> allClientsPriceRules = priceRuleServices.GetPriceRulesForAllClients();
                    // Union also drops duplicates: client rules {3, 5} with all-client rules {5,
                    // 8} give {3, 5, 8}, listing the client's own rules first.
                    return priceRuleServices.GetPriceRulesByClient( Form.SelectedId.Value ).Union( allClientsPriceRules );
                }
            } //GetPriceRuleIds Method

            //SavePriceRules: assigns the price rules to the selected client
            internal void SavePriceRules()
            {
                // The service is created and disposed here in the same way as in GetPriceRuleIds.
                using ( IPriceRuleServices priceRuleServices = GlobalConfiguration.Current
                                                                                  .Services
                                                                                  .Get<IProviderService>()
                                                                                  .Create<PriceRuleServices>() )
                {
                    // Assigns PriceRuleIds to the client whose id is currently selected on the
                    // form.
                    priceRuleServices.AddPriceRulesByClient( Form.SelectedId.Value, PriceRuleIds );
                }
            } //SavePriceRules Method
        }

        #endregion Price Rules

        #region Confidential Tests

        /// <summary>
        /// Pairs the form with a ClientService so that the confidential-test calls can use both.
        /// </summary>
        private sealed class ClientContext
        {
            public ClientEditForm Form;
            public ClientService Service;

            /// <summary>
            /// Copies the service result into a List, so the caller gets a materialized collection
            /// of the selected client's confidential test ids.
            /// </summary>
            internal List<int> LoadConfidentialTestIds()
            {
                return Service.GetConfidentialTestIds( Form.SelectedId.Value ).ToList();
            }
        }

        /// <summary>
        /// Reaches the service and the form through Loader instead of holding its own copies, so
        /// both must be set on Loader first.
        /// </summary>
        private sealed class ConfidentialTestUpdater
        {
            public int[] TestIds;
            public ClientContext Loader;

            internal void SaveConfidentialTests()
            {
                // Sends TestIds as the confidential tests for the selected client.
                Loader.Service.UpdateConfidentialTests( Loader.Form.SelectedId.Value, TestIds );
            }
        }

        private sealed partial class ClientServiceContext
        {
            /// <summary>
            /// The owning form, used here like the Form fields of the other holders.
            /// </summary>
            public ClientEditForm Form;
            /// <summary>
            /// The client service, kept together with Form in this context.
            /// </summary>
            public ClientService ClientGateway;
        }

        #endregion Confidential Tests
    }
}
