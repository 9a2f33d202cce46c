/*
 * Stores a message for a member with a title, a type that defaults to "General", a read flag and
 * optional ActionData.
 */
using System;

namespace GymApp.Domain.Entities
{
    public class Notification : BaseEntity
    {
        public Guid MemberId { get; set; }
        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string Type { get; set; } = "General"; 
        public bool IsRead { get; set; }
        
        // Navigation
        public Member Member { get; set; } = null!;
        public string? ActionData { get; set; } // e.g. "/program"
    }
}
