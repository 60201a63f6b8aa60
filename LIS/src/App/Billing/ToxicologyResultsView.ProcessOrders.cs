/*
 * Refreshes each toxicology data source from the loaded orders, fills in patient context and delta
 * checks on every result, then clears the loading flag. ProcessOrders matches data sources to
 * orders by Id and copies in the results for each source's run number. Ratio results go only to
 * the first matching source. One service instance serves every delta-check refresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class ToxicologyResultsView : ResultEntryForm3
	{
		private sealed partial class CallbackClosure
		{
			internal void ProcessOrders()
			{
				using (IResultToxicologyServices resultToxicologyService = Processor.ProviderService.Create<ResultToxicologyServices>())
				{
					foreach (var item in Orders.Cast<RunInfoEntity>().ToList())
					{
						// Reset for each order, so with runs 1 and 2 only the run-1 source (the
						// first match) receives the ratio results.
						bool applyRatio = true;
						foreach (var resultToxicologyDataSource in Processor.comments.Where(w => w.Id == item.Id))
						{
							// Clearing before AddRange keeps a repeated call from duplicating
							// results.
							resultToxicologyDataSource.Results.Clear();
							resultToxicologyDataSource.Results.AddRange(item.Results.Cast<ResultToxicology>().Where(r => r.RunNumber == resultToxicologyDataSource.RunNumber));
							if (applyRatio)
							{
								resultToxicologyDataSource.RatioResults.Clear();
								resultToxicologyDataSource.RatioResults.AddRange(item.Results.Cast<ResultToxicology>().Where(r => r.Type == TestType.TestRatio));
								applyRatio = false;
							}

							resultToxicologyDataSource.PatientCode = item.PatientCode;
							resultToxicologyDataSource.Comments = item.Comments;

							// Age and gender stay null when the birth date or gender text is
							// missing.
							AgeDTO age = resultToxicologyDataSource.BirthDate.HasValue ? PatientService.GetPatientAge(resultToxicologyDataSource.BirthDate.Value) : null;
							Gender? gender = string.IsNullOrEmpty(resultToxicologyDataSource.Gender) ? null : EnumHelper.StringToValue<Gender>(resultToxicologyDataSource.Gender);
							// Union drops items already yielded under default equality, so a
							// result in both lists is processed once.
							foreach (var result in resultToxicologyDataSource.Results.Union<EditableResult>(resultToxicologyDataSource.RatioResults).Cast<ResultToxicology>())
							{
								result.OrderCode = resultToxicologyDataSource.Code;
								result.PatientAge = age;
								result.PatientGender = gender;
								// Repeated results still get order code and patient context but
								// skip OnAfterSave and delta checks.
								if (result.Status != TestStatus.Repeated)
								{
									result.OnAfterSave();
									if (Processor.Preferences.CheckDeltaChecks)
									{
										var resultDeltaCheckDto = new ResultDeltaCheckDTO
										{
											TestId = result.Test.Id,
											Type = result.Type,
											ResultType = result.ResultType,
											DeltaChecks = result.Test.DeltaChecks,
											OrderId = result.OrderId,
											OrderCollectionDate = result.OrderCollectionDate,
											Result = result.Result
										};
										resultToxicologyService.RefreshDeltaCheck(resultDeltaCheckDto);
										// The delta-check id is read back from the DTO that
										// RefreshDeltaCheck received.
										result.DeltaCheckId = resultDeltaCheckDto.DeltaCheckId;
									}
								}
							}

							resultToxicologyDataSource.IsLoaded = true;
						}
					}

					// Runs only after every order is processed and before the service is disposed.
					Processor.OrderData.SetLoading(false);
				}
			}
		}

		private static async Task<ResultEntryForm3> BuildResultsAsync(IEnumerable<int> orderIds)
		{
			return await ToxicologyResultsForm.CreateAsync(orderIds, null, null, SelectionOptions.None);
		}
	}
}
