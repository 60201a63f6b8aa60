using System.Collections.Generic;

namespace App.Billing
{
    // Grouping and projection keys of the result, billing and call screens.

    /// <summary>
    /// Two values that compare by value, so LINQ GroupBy/Distinct over a key built from them
    /// groups equal keys.
    /// </summary>
    internal abstract class KeyPair<T1, T2>
    {
        protected KeyPair(T1 first, T2 second) { First = first; Second = second; }
        protected T1 First { get; }
        protected T2 Second { get; }
        public override bool Equals(object obj) => obj is KeyPair<T1, T2> other && other.GetType() == GetType() && EqualityComparer<T1>.Default.Equals(First, other.First) && EqualityComparer<T2>.Default.Equals(Second, other.Second);
        public override int GetHashCode() => (EqualityComparer<T1>.Default.GetHashCode(First) * 397) ^ EqualityComparer<T2>.Default.GetHashCode(Second);
    }

    internal sealed class OrderTestKey<TOrderId, TTestId> : KeyPair<TOrderId, TTestId>
    {
        public OrderTestKey(TOrderId orderId, TTestId testId) : base(orderId, testId) { }
        public TOrderId OrderId => First;
        public TTestId TestId => Second;
    }

    internal sealed class OrderTestKey2<TId, TTestId> : KeyPair<TId, TTestId>
    {
        public OrderTestKey2(TId id, TTestId testId) : base(id, testId) { }
        public TId Id => First;
        public TTestId TestId => Second;
    }

    internal sealed class OrderRunKey<TOrderId, TRunNumber> : KeyPair<TOrderId, TRunNumber>
    {
        public OrderRunKey(TOrderId orderId, TRunNumber runNumber) : base(orderId, runNumber) { }
        public TOrderId OrderId => First;
        public TRunNumber RunNumber => Second;
    }

    internal sealed class CallRoute<TCallRuleId, TCallName> : KeyPair<TCallRuleId, TCallName>
    {
        public CallRoute(TCallRuleId callRuleId, TCallName callName) : base(callRuleId, callName) { }
        public TCallRuleId CallRuleId => First;
        public TCallName CallName => Second;
    }

    internal sealed class GroupSummary<TOrderId, TRunNumbers>
    {
        public GroupSummary(TOrderId orderId, TRunNumbers runNumbers) { OrderId = orderId; RunNumbers = runNumbers; }
        public TOrderId OrderId { get; }
        public TRunNumbers RunNumbers { get; }
    }

    internal sealed class PayerGroup2<TPatientId, TPatientBillingInfo>
    {
        public PayerGroup2(TPatientId patientId, TPatientBillingInfo patientBillingInfo) { PatientId = patientId; PatientBillingInfo = patientBillingInfo; }
        public TPatientId PatientId { get; }
        public TPatientBillingInfo PatientBillingInfo { get; }
    }

    internal sealed class OrderCommentGroup<TId, TStatus, TInternalComments>
    {
        public OrderCommentGroup(TId id, TStatus status, TInternalComments internalComments) { Id = id; Status = status; InternalComments = internalComments; }
        public TId Id { get; }
        public TStatus Status { get; }
        public TInternalComments InternalComments { get; }
    }
}
