using System;

namespace GymApp.Domain.Events
{
    /// <summary>
    /// Pause event with the days left, e.g. 10 when a 30-day term is paused on day 20.
    /// </summary>
    public record MembershipPausedEvent(Guid MembershipId, Guid MemberId, DateTime PauseDate, int RemainingDays) : IDomainEvent;
}
