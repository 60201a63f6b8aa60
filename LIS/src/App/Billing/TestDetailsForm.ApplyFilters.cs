/*
 * Sets up the test grid behind this billing form: it applies the form's filterPredicate to the
 * given grid controller, then chains column and toolbar definitions onto the map that call
 * returns. The columns show a test's code, name, type, price, reference lab and formatted status.
 * One toolbar item groups seven child entries, each wired to a handler on this form.
 */
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.MasterFiles.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Nothing is returned; the grid's shape comes only from the calls made on the controller
        /// and on the map it hands back.
        /// </summary>
        private void ApplyFilters(EntityGridController<TestWithoutRelationsDTO, TestGrid> columnMapper)
        {
            // The column map comes from SetFilter, so the grid is defined by the chain below
            // together with filterPredicate. Later calls chain off the returned map, not off
            // columnMapper.
            var columnMap = columnMapper.SetFilter(new[] { filterPredicate });

            // Columns are added in display order, each with a sizing or configuration delegate
            // from DelegateCache.Instance; the Type column is the only one that passes true as its
            // last argument. The seven children are declared in menu order. The last two take
            // their Name and Caption from ResourceStrings.GetString2 by numeric key rather than
            // from LIS.Properties.Resources, so those names are known only at run time. Both of
            // those entries reuse the Medications_16 image.
            columnMap
                .AddColumn<string>(_ => _.Code, DelegateCache.Instance.SizeToDisplayedCells, null, null, null, false, Priority2.None, null, false)

                .AddColumn<string>(_ => _.Name, DelegateCache.Instance.SizeToFill, null, null, null, false, Priority2.None, null, false)

                .AddColumn<MIVITIX.Core.Shared.Enums.TestType>(_ => _.Type, DelegateCache.Instance.ConfigureTestTypeColumn, null, null, null, false, Priority2.None, null, true)

                .AddColumn<decimal>(_ => _.Price, DelegateCache.Instance.ConfigureDecimalColumn, null, null, null, false, Priority2.None, null, false)

                .AddColumn<string>(_ => _.ReferenceLab, DelegateCache.Instance.ConfigureCaptionedColumn, null, null, null, false, Priority2.None, null, false)

                .AddColumn<string>(_ => _.StatusFormatted, DelegateCache.Instance.ConfigureNarrowColumn, null, null, null, false, Priority2.None, null, false)

                .AddBarItem(
                    new LISBarItem
                    {
                        Name = "justifiedResults",
                        Caption = LIS.Properties.Resources.tests_type_justified_results,
                        Children = new System.Collections.Generic.List<LISBarItem>
                        {
                            new LISBarItem{ Name = "conventionMaterials", Caption = LIS.Properties.Resources.Abn, Image = LIS.Properties.Resources.ABN16, ClickEvent = OpenSelectedPanelDialog },
                            new LISBarItem{ Name = "alternativeAssays", Caption = LIS.Properties.Resources.Alternative_assays, Image = LIS.Properties.Resources.Ratio, ClickEvent = OnOpenEditClick },
                            new LISBarItem{ Name = "testReferenceLabConfiguration", Caption = LIS.Properties.Resources.mnuMantRelTestReferenceLabConfiguration, Image = LIS.Properties.Resources.referencelab_configuration, ClickEvent = OnOpenDetailClick },
                            new LISBarItem{ Name = "accessionOrderEntryOrder", Caption = LIS.Properties.Resources.mnuAOEByTest, Image = LIS.Properties.Resources.AOEs_16, ClickEvent = OnSaveClickAsync },
                            new LISBarItem{ Name = "medicationByConcept", Caption = LIS.Properties.Resources.toolMedicationAdjust, Image = LIS.Properties.Resources.Medications_16, ClickEvent = OnPriceRulesClick },
                            new LISBarItem{ Name = ResourceStrings.GetString2(296938), Caption = ResourceStrings.GetString2(300352), Image = LIS.Properties.Resources.Medications_16, ClickEvent = OnEditPositiveMedications },
                            new LISBarItem{ Name = ResourceStrings.GetString2(296773), Caption = ResourceStrings.GetString2(300419), Image = LIS.Properties.Resources.Medications_16, ClickEvent = OnCommentsClick }
                        }
                    });
        }
    }
}
