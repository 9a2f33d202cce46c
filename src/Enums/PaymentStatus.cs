/*
 * Payment states; Completed is 0, the enum's default, and Refunded 1.
 */
namespace GymApp.Domain.Enums
{
    public enum PaymentStatus
    {
        Completed,
        Refunded
    }
}
