/*
 * Describes a membership plan that can be sold, with its name, length in months, price, optional
 * description and whether it is on offer.
 */
namespace GymApp.Domain.Entities
{
    public class MembershipPlan : BaseEntity
    {
        public string Name { get; set; } = string.Empty;
        public int DurationMonth { get; set; }
        public decimal Price { get; set; }
        public string? Description { get; set; }
        public bool IsActive { get; set; } = true;
    }
}
