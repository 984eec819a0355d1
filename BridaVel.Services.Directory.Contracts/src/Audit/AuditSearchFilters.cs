/*
 * Optional search criteria for audit traces: a date window, a user and an action. Empty is true
 * only when all four are unset, and an empty string counts as unset.
 */
using System;

namespace BridaVel.Services.Directory.Contracts.Audit
{
    [Serializable]
    public class AuditSearchFilters
    {
        public DateTime? AfterDate { get; set; }

        public DateTime? BeforeDate { get; set; }

        public string User { get; set; }

        public string Action { get; set; }

        public bool Empty
        {
            get
            {
                return !AfterDate.HasValue && !BeforeDate.HasValue && String.IsNullOrEmpty(User) && String.IsNullOrEmpty(Action);
            }
        }
    }
}
