using System;

namespace GymApp.Domain.Events
{
    /// <summary>
    /// Positional record compared by value; the tests expect approval to raise it.
    /// </summary>
    public record MembershipActivatedEvent(Guid MembershipId, Guid MemberId, string PlanName, decimal Price) : IDomainEvent;
}
