/*
 * Marker interface with no members; BaseEntity's event list holds these.
 */
namespace GymApp.Domain.Events
{
    public interface IDomainEvent
    {
    }
}
