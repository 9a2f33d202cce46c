/*
 * Links a member to a badge they earned and records the time it was earned in EarnedAt.
 */
using System;

namespace GymApp.Domain.Entities
{
    public class MemberBadge : BaseEntity
    {
        public Guid MemberId { get; set; }
        public Member Member { get; set; } = null!;

        public Guid BadgeId { get; set; }
        public Badge Badge { get; set; } = null!;

        public DateTime EarnedAt { get; set; }
    }
}
