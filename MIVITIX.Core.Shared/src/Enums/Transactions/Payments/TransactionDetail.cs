namespace MIVITIX.Core.Shared.Enums.Transactions.Payments
{
    /// <summary>
    /// Field names of the columns of a transaction detail grid.
    /// </summary>
    public static class TransactionDetail
    {
        public const string RemainingBalance = nameof(RemainingBalance);
        public const string PaidAmount = nameof(PaidAmount);
        public const string IdentityCardAuthor = nameof(IdentityCardAuthor);
        public const string PassportAuthor = nameof(PassportAuthor);
        public const string staticRule = nameof(staticRule);
        public const string IdentityCardNumber = nameof(IdentityCardNumber);
        public const string DiscountPercentage = nameof(DiscountPercentage);
        public const string ContractAmountRemaining = nameof(ContractAmountRemaining);
        public const string InsuranceAmountPaid = nameof(InsuranceAmountPaid);
        public const string ContractAmountPaid = nameof(ContractAmountPaid);
        public const string InsuranceAmountRemaining = nameof(InsuranceAmountRemaining);
    }
}
