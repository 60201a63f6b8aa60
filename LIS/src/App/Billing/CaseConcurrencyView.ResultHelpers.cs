namespace App.Billing
{
    internal partial class CaseConcurrencyView
    {
        // Selectors used by GetConfirmedResultIds (CaseConcurrencyView.cs) to find and name the
        // results marked for a re-run.
        private bool IsResultMarkedForReRun(ResultReleaseModel result)
        {
            return result.MarkedForReRun;
        }

        private string GetResultTestNameValue(ResultReleaseModel result)
        {
            return result.TestName;
        }

        private string JoinResultNames(string first, string second)
        {
            return first + ResourceStrings.GetString2(6584) + second;
        }

        // Matches the loaded order with the given id (CaseConcurrencyView.ReviewAndLock.cs).
        private sealed class OrderIdMatcher
        {
            public int OrderId;

            internal bool MatchesOrderId(OrderResultViewModel order)
            {
                return order.Id == OrderId;
            }
        }
    }
}
