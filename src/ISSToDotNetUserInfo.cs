/*
 * Contract for a user's profile and permission flags: name and ID, active state, per-area
 * supervisor and access flags, web sync options and a map provider code.
 */
using System;

namespace BririMex
{
    public interface ISSToDotNetUserInfo
    {
        string FirstName { get; set; }
        bool HasAttendanceSubgroupsAccess { get; set; }
        bool HasContributionsSubgroupsAccess { get; set; }
        bool HasMembershipSubgroupsAccess { get; set; }
        bool HasVisitsAccess { get; set; }
        bool IsActive { get; set; }
        bool IsAttendanceSuper { get; set; }
        bool IsContributionsSuper { get; set; }
        bool IsFinanceSuper { get; set; }
        bool IsMembershipSuper { get; set; }
        bool IsSchedulerSuper { get; set; }
        bool IsSysAdmin { get; set; }
        bool IsWebSyncRequired { get; set; }
        /// <summary>
        /// Nullable, so a user record can carry no login date at all.
        /// </summary>
        DateTime? LastLoginDate { get; set; }
        string LastName { get; set; }
        short PreferredMapProvider { get; set; }
        string UserID { get; set; }
        /// <summary>
        /// Get-only, unlike the other name members, so callers can read these display forms but
        /// cannot assign them.
        /// </summary>
        string UserNameFirstLast { get; }
        string UserNameLastFirst { get; }
        bool WebAttendanceBatch { get; set; }
        bool WebEnvelopeNames { get; set; }
        bool WebOfferingBatch { get; set; }
    }
}
