/*
 * Adds a comment for the first row in testResults through commentEditor, choosing what to add by
 * which details tab is open. One microbiology result service scope is opened for the whole
 * operation, and a splash form is shown while each comment text is fetched on a thread-pool task.
 * The preliminary and workflow tabs add one comment for the first selected finding or procedure.
 * The final-result tab sets a field from the final comment text, then saves comments for the first
 * selected organism and, when antibiotics are selected, the first antibiotic, each under its own
 * nested service scope. Closures link to their outer context through Parent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.LIS.Environment;

namespace App.Billing;

internal partial class MicrobiologyResultsForm2 : ScannerForm
{
	private async Task AddCommentsAsync()
	{
		FinalCommentContext finalCommentContext = new FinalCommentContext();
		// The service object is disposed when the using block ends, so every closure below that
		// reaches it through FinalContext or Parent must finish inside this block.
		finalCommentContext.Services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MicrobiologyResultServices>();
		using (finalCommentContext.Services)
		{
			// Only the first row is used, and the method leaves before the splash is shown when
			// there are no rows.
			finalCommentContext.Test = testResults.GetRows().FirstOrDefault();
			if (finalCommentContext.Test == null)
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			AntibioticContext context = new AntibioticContext();
			context.FinalContext = finalCommentContext;
			// When no page is reported, no case runs and the code goes straight to closing the
			// splash.
			DetailsTabSelectedPage? page = interfaceDetails.GetCurrentDetailsTabPage();
			if (page.HasValue)
			{
				switch (page.GetValueOrDefault())
				{
				case DetailsTabSelectedPage.PreliminaryResult:
				{
					context.Finding = interfaceDetails.GetSelectedPreliminaryResults().FirstOrDefault();
					if (context.Finding == null)
					{
						break;
					}
					commentEditor.WithCommentType(ButtonComments.TypeComment.Comment);
					commentEditor.WithText(ResourceStrings.GetString2(248599));
					// Task.Run moves the text lookup off the calling thread, and the editor call
					// runs after the await completes.
					commentEditor.AddComment(await Task.Run(context.GetPreliminaryFindingCommentText));
					break;
				}
				case DetailsTabSelectedPage.FinalResult:
				{
					commentEditor.WithCommentType(ButtonComments.TypeComment.TabComment);
					commentEditor.WithFilter(ResourceStrings.GetString2(248654), ResourceStrings.GetString2(247566), ResourceStrings.GetString2(247566));
					commentEditor.SetField(ResourceStrings.GetString2(248654), await Task.Run(context.FinalContext.GetFinalCommentText));
					// The selections are copied into lists so that Any and FirstOrDefault do not
					// enumerate them again. The final comment field has already been set even if
					// no organism is selected.
					List<OrganismMicrobiologyFinalResultDTO> organisms = interfaceDetails.GetSelectedOrganism().ToList();
					List<AntibioticOrganismMicrobiologyFinalResultDTO> antibiotics = interfaceDetails.GetSelectedAntibiotics().ToList();
					if (!organisms.Any())
					{
						break;
					}
					OrganismCommentsClosure organismClosure = new OrganismCommentsClosure();
					organismClosure.Parent = context;
					organismClosure.OrganismResult = organisms.FirstOrDefault();
					if (organismClosure.OrganismResult == null)
					{
						return;
					}
					organismClosure.OrganismServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrganismServices>();
					using (organismClosure.OrganismServices)
					{
						commentEditor.WithSort(ResourceStrings.GetString2(247609), ResourceStrings.GetString2(247648), ResourceStrings.GetString2(247648));
						// Arguments are evaluated left to right, so the first awaited lookup
						// completes before the second one starts.
						commentEditor.SaveComment(ResourceStrings.GetString2(247609), await Task.Run(organismClosure.GetComments), await Task.Run(organismClosure.GetFinalResultOrganismComments));
						if (antibiotics.Any())
						{
							AntibioticCommentsClosure antibioticClosure = new AntibioticCommentsClosure();
							// Through this chain the antibiotic closure can reach the organism
							// closure, the antibiotic context and the final context.
							antibioticClosure.Parent = organismClosure;
							antibioticClosure.AntibioticResult = antibiotics.FirstOrDefault();
							if (antibioticClosure.AntibioticResult == null)
							{
								return;
							}
							antibioticClosure.AntibioticServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticServices>();
							using (antibioticClosure.AntibioticServices)
							{
								commentEditor.WithSort(ResourceStrings.GetString2(248699), ResourceStrings.GetString2(248742), ResourceStrings.GetString2(248742));
								commentEditor.SaveComment(ResourceStrings.GetString2(248699), await Task.Run(antibioticClosure.GetComments), await Task.Run(antibioticClosure.GetFinalResultAntibioticComments));
							}
						}
					}
					break;
				}
				case DetailsTabSelectedPage.MicrobiologyWorkflow:
				{
					context.Procedure = interfaceDetails.GetSelectedProcedures().FirstOrDefault();
					if (context.Procedure == null)
					{
						break;
					}
					commentEditor.WithCommentType(ButtonComments.TypeComment.Comment);
					commentEditor.WithText(ResourceStrings.GetString2(248544));
					commentEditor.AddComment(await Task.Run(context.GetProcedureCommentText));
					break;
				}
				}
			}
			// This line is reached after the break in each case and when no page is reported.
			SplashHelper.CloseSplash(true);
		}
	}
}
