using System;

namespace GymApp.Domain.Events
{
    /// <summary>
    /// Cancellation event; Reason is nullable, so it allows cancelling without one.
    /// </summary>
    public record MembershipCancelledEvent(Guid MembershipId, Guid MemberId, string? Reason) : IDomainEvent;
}
