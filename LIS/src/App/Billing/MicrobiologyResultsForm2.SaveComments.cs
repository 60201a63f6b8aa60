/*
 * Saves comment text from a comment editor through the microbiology result service for whichever
 * details tab is active, then sets the HasComment flag on the matching in-memory item. It also
 * loads order results and sends document-to-test links. Each method creates its own service from
 * the global provider and disposes it when done, and runs the service calls through Task.Run so
 * the form thread is not blocked while they execute.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
	internal partial class MicrobiologyResultsForm2 : ScannerForm
	{
		/// <summary>
		/// Acts only on the first test row; with no rows it returns before the splash opens, so
		/// there is nothing to close.
		/// </summary>
		private async void SaveComments()
		{
			using (MicrobiologyResultServices resultServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MicrobiologyResultServices>())
			{
				MicrobiologyResultTestDTO resultTest = testResults.GetRows().FirstOrDefault();
				if (resultTest == null)
				{
					return;
				}
				// Locks the parent form while saving; the finally block closes the splash even if
				// a service call throws.
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
				try
				{
					DetailsTabSelectedPage? currentDetailsTabPage = interfaceDetails.GetCurrentDetailsTabPage();
					if (currentDetailsTabPage.HasValue)
					{
						// When no details tab is reported the switch is skipped and nothing is
						// saved, but the splash still closes.
						switch (currentDetailsTabPage.GetValueOrDefault())
						{
						case DetailsTabSelectedPage.PreliminaryResult:
						{
							FindingMicrobiologyPreliminaryResultsDTO preliminaryFinding = interfaceDetails.GetSelectedPreliminaryResults().FirstOrDefault();
							if (preliminaryFinding == null)
							{
								break;
							}
							// The preliminary and workflow tabs take their text from
							// GetSelectionKey, while the final-result tab reads named editor
							// fields.
							string preliminaryComments = commentEditor.GetSelectionKey();
							await Task.Run(() => resultServices.SetPreliminaryFindingComments(resultTest.OrderTestId, preliminaryFinding.Finding.Id, preliminaryComments));
							// The flag follows the saved text, so clearing the editor to null or
							// an empty string sets it back to false.
							preliminaryFinding.HasComment = !string.IsNullOrEmpty(preliminaryComments);
							break;
						}
						case DetailsTabSelectedPage.MicrobiologyWorkflow:
						{
							OrderTestProcedureDTO orderProcedure = interfaceDetails.GetSelectedProcedures().FirstOrDefault();
							if (orderProcedure == null)
							{
								break;
							}
							string procedureComments = commentEditor.GetSelectionKey();
							await Task.Run(() => resultServices.SetProcedureComments(resultTest.OrderTestId, orderProcedure.Procedure.Id, procedureComments));
							orderProcedure.HasComment = !string.IsNullOrEmpty(procedureComments);
							break;
						}
						case DetailsTabSelectedPage.FinalResult:
						{
							// The final-result comment is saved even when no organism is selected;
							// organism and antibiotic comments are added only when those are
							// selected.
							string finalComments = commentEditor.GetFieldValue(ResourceStrings.GetString2(248654));
							await Task.Run(() => resultServices.SetFinalResultComments(resultTest.OrderTestId, finalComments));
							resultTest.HasFinalResultComment = !string.IsNullOrEmpty(finalComments);
							List<OrganismMicrobiologyFinalResultDTO> selectedOrganisms = interfaceDetails.GetSelectedOrganism().ToList();
							List<AntibioticOrganismMicrobiologyFinalResultDTO> selectedAntibiotics = interfaceDetails.GetSelectedAntibiotics().ToList();
							if (!selectedOrganisms.Any())
							{
								break;
							}
							OrganismMicrobiologyFinalResultDTO organismResult = selectedOrganisms.FirstOrDefault();
							if (organismResult == null)
							{
								return;
							}
							string organismComments = commentEditor.GetFieldValue(ResourceStrings.GetString2(247609));
							// Only the first selected organism gets a comment, and later
							// selections are ignored.
							await Task.Run(() => resultServices.SetFinalResultOrganismComments(resultTest.OrderTestId, organismResult.Organism.Id, organismComments));
							organismResult.HasComment = !string.IsNullOrEmpty(organismComments);
							if (!selectedAntibiotics.Any())
							{
								break;
							}
							AntibioticOrganismMicrobiologyFinalResultDTO antibioticResult = selectedAntibiotics.FirstOrDefault();
							if (antibioticResult == null)
							{
								return;
							}
							string antibioticComments = commentEditor.GetFieldValue(ResourceStrings.GetString2(248699));
							// Keyed by the organism result's own Id rather than OrderTestId, so
							// the antibiotic comment belongs to the organism result chosen just
							// above.
							await Task.Run(() => resultServices.SetFinalResultOrganismAntibioticComments(organismResult.Id, antibioticResult.Antibiotic.Id, antibioticComments));
							antibioticResult.HasComment = !string.IsNullOrEmpty(antibioticComments);
							break;
						}
						}
					}
				}
				finally
				{
					SplashHelper.CloseSplash(true);
				}
			}
		}

		private async Task GetOrderResults(IEnumerable<int> orderIds)
		{
			using (MicrobiologyResultServices resultServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MicrobiologyResultServices>())
			{
				// Loading runs on a thread-pool thread; AddUniqueOrderResults then runs after the
				// await, before the service is disposed.
				List<OrderMicrobiologyResultDTO> orderResults = await Task.Run(new OrderResultLoader { services = resultServices, OrderIds = orderIds }.LoadOrderResults);
				AddUniqueOrderResults(orderResults);
			}
		}

		/// <summary>
		/// Builds one entry per test with its own list of document ids, so later changes to a
		/// test's DocumentIds do not alter what is sent.
		/// </summary>
		private async Task UpdateDocumentAssociations(IEnumerable<MicrobiologyResultTestDTO> tests)
		{
			List<OrderTestDocumentDTO> documents = new List<OrderTestDocumentDTO>();
			foreach (MicrobiologyResultTestDTO test in tests)
			{
				documents.Add(new OrderTestDocumentDTO
				{
					OrderTestId = test.OrderTestId,
					Documents = test.DocumentIds.ToList()
				});
			}
			// With no tests the method returns before any document service is created.
			if (!documents.Any())
			{
				return;
			}
			using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
			{
				// All associations go to the service in a single call.
				await Task.Run(() => service.UpdateDocumentM2MOrderTests(documents));
			}
		}
	}
}
