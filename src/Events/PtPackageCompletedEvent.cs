using System;

namespace GymApp.Domain.Events
{
    /// <summary>
    /// Package completion event; TotalSessions records how many sessions the package had.
    /// </summary>
    public record PtPackageCompletedEvent(Guid AllocationId, Guid MemberId, Guid TrainerId, int TotalSessions) : IDomainEvent;
}
