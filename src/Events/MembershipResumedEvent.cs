using System;

namespace GymApp.Domain.Events
{
    /// <summary>
    /// Resume event carrying the end date recomputed when the membership resumes.
    /// </summary>
    public record MembershipResumedEvent(Guid MembershipId, Guid MemberId, DateTime NewEndDate) : IDomainEvent;
}
