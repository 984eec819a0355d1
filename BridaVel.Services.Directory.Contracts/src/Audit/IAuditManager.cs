/*
 * Declares the audit vocabulary (application, action, entity kind and filter kind) and the
 * contracts for storing, counting, paging and querying traces, and for deriving a signature from a
 * trace. SaveTrace is asynchronous and takes an optional logging callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BridaVel.Services.Directory.Contracts.Audit
{
    public enum Applications
    {
        /// <summary>
        /// Only the first member is numbered explicitly, and each one after it takes the next
        /// number. Inserting a member anywhere but the end shifts the numbers of every member below
        /// it.
        /// </summary>
        AdministrationConsole = 0,
        MultiTransClient,
        MultiTransApi,
        MultiTransWeb,
        AutoAlignScheduler,
        WebEditor,
        MultiTransFlow,
        Unknown
    }

    public enum Actions
    {
        Create = 0,
        Update,
        Delete,
        Enable,
        Disable,
        Login,
        LoginFail,
        Logout,
        LogoutFail,
        Expired
    }

    public enum EntityTypes
    {
        User = 0,
        Profile,
        Password,
        PasswordPolicy
    }

    public enum FilterTypes
    {
        DateRange,
        Action,
        User
    }

    public interface IAuditManager
    {
        Task<bool> SaveTrace(AuditTrace trace, Action<string> log = null);

        int GetTraceCount(AuditSearchFilters filters);

        IEnumerable<AuditTrace> GetAuditTraces(int pageIndex, int pageSize, AuditSearchFilters filters);

        DateTime? GetTopAuditTraceDate(AuditSearchFilters filters);
    }

    public interface IAuditSignatureProvider
    {
        string GenerateSignature(AuditTrace auditTrace);
    }
}
