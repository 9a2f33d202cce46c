/*
 * Badge entity holding only BaseEntity's identity, tenant and event fields.
 */
namespace GymApp.Domain.Entities
{
    public class Badge : BaseEntity
    {
    }
}
