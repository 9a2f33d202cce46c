/*
 * Join entity linking one user to one role through paired id and navigation properties.
 */
using System;

namespace GymApp.Domain.Entities
{
    public class UserRole
    {
        public Guid UserId { get; set; }
        public User User { get; set; } = null!;
        public Guid RoleId { get; set; }
        public Role Role { get; set; } = null!;
    }
}
