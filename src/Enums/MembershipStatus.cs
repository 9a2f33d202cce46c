/*
 * Membership lifecycle states; Active is 0, this enum's default value.
 */
namespace GymApp.Domain.Enums
{
    public enum MembershipStatus
    {
        Active,
        Paused,
        Cancelled,
        Expired,
        PendingApproval,
        Rejected
    }
}
