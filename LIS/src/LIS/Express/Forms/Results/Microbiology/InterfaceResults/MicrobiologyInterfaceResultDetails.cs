using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;

namespace LIS.Express.Forms.Results.Microbiology.InterfaceResults
{
    /// <summary>
    /// The details of one interface microbiology result (MicrobiologyResultsForm2): one tab per DetailsTabSelectedPage —
    /// the workflow procedures, the collection sites, the preliminary findings and the final organisms with the
    /// antibiotics of the focused organism. The form reads the rows selected on the current tab.
    /// </summary>
    public class MicrobiologyInterfaceResultDetails : XtraUserControl
    {
        private readonly XtraTabControl tabs = new XtraTabControl { Dock = DockStyle.Fill };
        private readonly GridView procedures, collectionSites, findings, organisms, antibiotics;

        public event Action DetailsGridSelectionChanged;
        public event Action DetailsTabPageChanged;

        public MicrobiologyInterfaceResultDetails()
        {
            procedures = AddGrid(tabs.TabPages.Add(nameof(DetailsTabSelectedPage.MicrobiologyWorkflow)), DockStyle.Fill);
            collectionSites = AddGrid(tabs.TabPages.Add(nameof(DetailsTabSelectedPage.CollectionSite)), DockStyle.Fill);
            findings = AddGrid(tabs.TabPages.Add(nameof(DetailsTabSelectedPage.PreliminaryResult)), DockStyle.Fill);
            var finalPage = tabs.TabPages.Add(nameof(DetailsTabSelectedPage.FinalResult));
            antibiotics = AddGrid(finalPage, DockStyle.Fill);
            organisms = AddGrid(finalPage, DockStyle.Left);
            Controls.Add(tabs);
        }

        private GridView AddGrid(XtraTabPage page, DockStyle dock)
        {
            var grid = new GridControl { Dock = dock };
            var view = new GridView(grid);
            grid.MainView = view;
            view.OptionsSelection.MultiSelect = true;
            view.SelectionChanged += (s, e) => DetailsGridSelectionChanged?.Invoke();
            page.Controls.Add(grid);
            return view;
        }

        /// <summary>Wires the tab and organism events; called once by the form.</summary>
        public void Init()
        {
            tabs.SelectedPageChanged += (s, e) => DetailsTabPageChanged?.Invoke();
            organisms.FocusedRowChanged += (s, e) => antibiotics.GridControl.DataSource =
                (organisms.GetRow(organisms.FocusedRowHandle) as OrganismMicrobiologyFinalResultDTO)?.Antibiotics?.ToList();
        }

        public void SetDetails(MicrobiologyResultTestDTO model)
        {
            procedures.GridControl.DataSource = model.Procedures?.ToList();
            collectionSites.GridControl.DataSource = model.CollectionSites?.ToList();
            findings.GridControl.DataSource = model.Findings?.ToList();
            organisms.GridControl.DataSource = model.Organisms?.ToList();
            antibiotics.GridControl.DataSource = model.Organisms?.FirstOrDefault()?.Antibiotics?.ToList();
        }

        public void ClearDetails()
        {
            foreach (var view in new[] { procedures, collectionSites, findings, organisms, antibiotics })
                view.GridControl.DataSource = null;
        }

        public DetailsTabSelectedPage? GetCurrentDetailsTabPage() =>
            tabs.SelectedTabPageIndex < 0 ? null : (DetailsTabSelectedPage)tabs.SelectedTabPageIndex;

        public IEnumerable<OrderTestProcedureDTO> GetSelectedProcedures() => Selected<OrderTestProcedureDTO>(procedures);

        public IEnumerable<FindingMicrobiologyPreliminaryResultsDTO> GetSelectedPreliminaryResults() => Selected<FindingMicrobiologyPreliminaryResultsDTO>(findings);

        public IEnumerable<OrganismMicrobiologyFinalResultDTO> GetSelectedOrganism() => Selected<OrganismMicrobiologyFinalResultDTO>(organisms);

        public IEnumerable<AntibioticOrganismMicrobiologyFinalResultDTO> GetSelectedAntibiotics() => Selected<AntibioticOrganismMicrobiologyFinalResultDTO>(antibiotics);

        private static IEnumerable<T> Selected<T>(GridView view) => view.GetSelectedRows().Select(view.GetRow).OfType<T>().ToList();
    }
}
