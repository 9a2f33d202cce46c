/*
 * Keeps one member's check-in streak counters, the current one and the longest, plus the date of
 * their last check-in.
 */
using System;

namespace GymApp.Domain.Entities
{
    public class MemberStreak : BaseEntity
    {
        public Guid MemberId { get; set; }
        public Member Member { get; set; } = null!;

        public int CurrentStreak { get; set; }
        public int LongestStreak { get; set; }
        public DateTime? LastCheckinDate { get; set; }
    }
}
