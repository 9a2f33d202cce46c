namespace GymApp.Shared.Models
{
    /// <summary>
    /// Record pairing an error code, such as "Membership.Expired", with a message.
    /// </summary>
    public record Error(string Code, string Message);
}
