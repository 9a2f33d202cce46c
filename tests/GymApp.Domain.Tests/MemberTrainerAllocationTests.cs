/*
 * Tests session counting on a personal-training package through Create, UseSession, RefundSession,
 * Update and Deactivate. Each refusal is checked by its error code, not by an exception. Package
 * builds a fresh package with random ids, starting now, with the last two Create arguments null.
 */
using System;
using GymApp.Domain.Entities;
using GymApp.Domain.Events;
using Xunit;

namespace GymApp.Domain.Tests
{
    public class MemberTrainerAllocationTests
    {
        private static MemberTrainerAllocation Package(int sessions) =>
            MemberTrainerAllocation.Create(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), sessions, DateTime.UtcNow, null, null);

        [Fact]
        public void UseSession_ToZero_CompletesOnce_ThenFails()
        {
            var package = Package(2);

            Assert.True(package.UseSession().IsSuccess);
            // No event is raised while sessions remain.
            Assert.Empty(package.DomainEvents);
            Assert.True(package.UseSession().IsSuccess);

            Assert.False(package.IsActive);
            // Using the last session deactivates the package. It raises exactly one completed
            // event, equal by value to one built from the package's ids and its total of 2.
            var completed = Assert.IsType<PtPackageCompletedEvent>(Assert.Single(package.DomainEvents));
            Assert.Equal(new PtPackageCompletedEvent(package.Id, package.MemberId, package.TrainerId, 2), completed);
            Assert.Equal("Allocation.Inactive", package.UseSession().Error!.Code);
            // A refused use after completion adds no second event.
            Assert.Single(package.DomainEvents);
        }

        [Fact]
        public void RefundSession_ReactivatesAndStopsAtTotal()
        {
            var package = Package(1);
            package.UseSession();

            // Refunding the one used session makes the package active again with one left. A
            // further refund has nothing to give back.
            Assert.True(package.RefundSession().IsSuccess);
            Assert.True(package.IsActive);
            Assert.Equal(1, package.RemainingSessions);
            Assert.Equal("Allocation.NothingToRefund", package.RefundSession().Error!.Code);
        }

        [Fact]
        public void Update_KeepsUsedSessions_AndRefusesInvalidTotals()
        {
            var package = Package(10);
            for (var i = 0; i < 6; i++)
                package.UseSession();

            // With 6 of 10 used, a total of 0 is invalid and 5 falls below the 6 used; both leave
            // the total at 10.
            Assert.Equal("Allocation.InvalidSessions", package.Update(0, DateTime.UtcNow, null, null).Error!.Code);
            Assert.Equal("Allocation.SessionsBelowUsed", package.Update(5, DateTime.UtcNow, null, null).Error!.Code);
            Assert.Equal(10, package.TotalSessions);

            Assert.True(package.Update(8, DateTime.UtcNow, null, "yeni").IsSuccess);
            // The new total of 8 minus the 6 kept as used leaves 2 remaining.
            Assert.Equal(2, package.RemainingSessions);
        }

        [Fact]
        public void Deactivate_Twice_Fails()
        {
            var package = Package(5);

            Assert.True(package.Deactivate().IsSuccess);
            Assert.Equal("Allocation.AlreadyInactive", package.Deactivate().Error!.Code);
            // A deactivated package also refuses to use sessions.
            Assert.Equal("Allocation.Inactive", package.UseSession().Error!.Code);
        }
    }
}
