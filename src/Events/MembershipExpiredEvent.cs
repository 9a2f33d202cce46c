using System;

namespace GymApp.Domain.Events
{
    /// <summary>
    /// Expiry event; unlike cancellation, Reason here is declared non-nullable.
    /// </summary>
    public record MembershipExpiredEvent(Guid MembershipId, Guid MemberId, string Reason) : IDomainEvent;
}
