/*
 * Creates a TransactionScope with read-committed isolation that joins an ambient transaction if
 * there is one and otherwise starts a new one.
 */
namespace BridaVel.Utilities.CSharp.Common.Transactions
{
    using System.Transactions;

    public static class TransactionScopeHelper
    {
        public static TransactionScope CreateDefault()
        {
            // The timeout is the largest the TransactionManager permits, so long-running work is
            // not cut off by a shorter limit.
            var options = new TransactionOptions
                              {
                                  IsolationLevel = IsolationLevel.ReadCommitted,
                                  Timeout = TransactionManager.MaximumTimeout
                              };
            return new TransactionScope(TransactionScopeOption.Required, options);
        }
    }
}
