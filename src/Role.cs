/*
 * Defines a named role linked to users through UserRoles, plus four static role instances with
 * fixed Ids. It does not derive from BaseEntity, so it declares its own Id, creation time and
 * deletion flag.
 */
using System;
using System.Collections.Generic;

namespace GymApp.Domain.Entities
{
    public class Role
    {
        public Guid Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
        public bool IsDeleted { get; set; }
        public ICollection<UserRole> UserRoles { get; set; } = new List<UserRole>();

        /// <summary>
        /// Each static role is built once per process from a constant Guid string, so its Id is the
        /// same on every run.
        /// </summary>
        public static readonly Role Admin = new Role { Id = Guid.Parse("A1111111-1111-1111-1111-111111111111"), Name = "Admin" };
        public static readonly Role Owner = new Role { Id = Guid.Parse("D4444444-4444-4444-4444-444444444444"), Name = "Owner" };
        public static readonly Role Trainer = new Role { Id = Guid.Parse("B2222222-2222-2222-2222-222222222222"), Name = "Trainer" };
        public static readonly Role Member = new Role { Id = Guid.Parse("C3333333-3333-3333-3333-333333333333"), Name = "Member" };
    }
}
