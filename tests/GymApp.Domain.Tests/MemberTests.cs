/*
 * Tests the member's XP levelling and check-in rules. Levels rise at 500, 1500, 3000 and 5000
 * total points, and a negative award lowers the points but not the level. Check-in is tried
 * against one live membership built by ActiveMember, with each blocking condition switched on
 * alone.
 */
using System;
using GymApp.Domain.Entities;
using Xunit;

namespace GymApp.Domain.Tests
{
    public class MemberTests
    {
        /// <summary>
        /// A fixed clock keeps every day offset in these tests repeatable.
        /// </summary>
        private static readonly DateTime Now = new(2026, 6, 1, 12, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void EarnXP_CrossesThresholds_AndLevelNeverFalls()
        {
            var member = new Member();

            member.EarnXP(499);
            Assert.Equal(1, member.Level);
            // 499 + 1 reaches 500, the first threshold; the later awards bring totals of 1500,
            // 3000 and 5000.
            member.EarnXP(1);
            Assert.Equal(2, member.Level);
            member.EarnXP(1000);
            Assert.Equal(3, member.Level);
            member.EarnXP(1500);
            Assert.Equal(4, member.Level);
            member.EarnXP(2000);
            Assert.Equal(5, member.Level);

            // 5000 - 4900 leaves 100 points, yet the level stays at 5.
            member.EarnXP(-4900);
            Assert.Equal(100, member.ExperiencePoints);
            Assert.Equal(5, member.Level);
        }

        /// <summary>
        /// Builds a member whose membership runs from 10 days before Now to 20 days after, in the
        /// member's own branch.
        /// </summary>
        private static (Member Member, Membership Membership) ActiveMember()
        {
            var branchId = Guid.NewGuid();
            var member = new Member { BranchId = branchId };
            var membership = Membership.Create(member.Id, Guid.NewGuid(), branchId, Guid.NewGuid(), Now.AddDays(-10), Now.AddDays(20), 900m);
            member.Memberships.Add(membership);
            return (member, membership);
        }

        [Fact]
        public void CanCheckIn_OwnBranchWithLiveMembership_IsTrue()
        {
            var (member, _) = ActiveMember();

            Assert.True(member.CanCheckIn(member.BranchId, Now));
            // Entry is still allowed at the exact end instant, while day 21 is refused.
            Assert.True(member.CanCheckIn(member.BranchId, Now.AddDays(20)));
        }

        [Fact]
        public void CanCheckIn_IsRefused_ForEachBlockingCondition()
        {
            var (member, membership) = ActiveMember();
            Assert.False(member.CanCheckIn(Guid.NewGuid(), Now));
            Assert.False(member.CanCheckIn(member.BranchId, Now.AddDays(21)));

            // Each flag is set, checked and reset, so only one blocker is active at a time.
            member.IsActive = false;
            Assert.False(member.CanCheckIn(member.BranchId, Now));
            member.IsActive = true;
            member.IsDeleted = true;
            Assert.False(member.CanCheckIn(member.BranchId, Now));
            member.IsDeleted = false;

            // A paused membership also blocks entry, even within its dates.
            membership.Pause(Now);
            Assert.False(member.CanCheckIn(member.BranchId, Now));
        }
    }
}
