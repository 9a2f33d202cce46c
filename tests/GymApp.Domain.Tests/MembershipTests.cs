/*
 * Tests the membership lifecycle: pause and resume, cancellation, expiry, activation, renewal,
 * upgrade, and the approval path for memberships created as pending. AssertFails checks a refused
 * operation by its error code. Active builds a 30-day membership from the fixed Start, and Pending
 * builds one awaiting approval with no dates given. Events are compared by value, since the event
 * types are records.
 */
using System;
using System.Linq;
using GymApp.Domain.Entities;
using GymApp.Domain.Enums;
using GymApp.Domain.Events;
using GymApp.Shared.Models;
using Xunit;

namespace GymApp.Domain.Tests
{
    public class MembershipTests
    {
        /// <summary>
        /// A fixed start makes every expected date an exact day offset.
        /// </summary>
        private static readonly DateTime Start = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static Membership Active() =>
            Membership.Create(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Start, Start.AddDays(30), 900m);

        private static Membership Pending() =>
            Membership.CreatePending(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), 900m);

        /// <summary>
        /// Error is read only after the failure check passes, so a wrongly successful call fails
        /// the assert instead of throwing.
        /// </summary>
        private static void AssertFails(Result result, string code)
        {
            Assert.False(result.IsSuccess);
            Assert.Equal(code, result.Error!.Code);
        }

        [Fact]
        public void Pause_KeepsRemainingDays_AndResumeAddsThemToResumeDate()
        {
            var membership = Active();

            // Pausing on day 20 of a 30-day term keeps 30 - 20 = 10 days.
            Assert.True(membership.Pause(Start.AddDays(20)).IsSuccess);
            Assert.Equal(MembershipStatus.Paused, membership.Status);
            Assert.Equal(10, membership.RemainingDaysAtPause);

            // Resuming on day 50 adds the 10 kept days, so the new end is day 60, not the old day
            // 30.
            Assert.True(membership.Resume(Start.AddDays(50)).IsSuccess);
            Assert.Equal(Start.AddDays(60), membership.EndDate);
            Assert.True(membership.IsActive);
            Assert.Null(membership.RemainingDaysAtPause);
            // The expected list is exactly these two events, in this order, compared by record
            // value.
            Assert.Equal(
                new IDomainEvent[]
                {
                    new MembershipPausedEvent(membership.Id, membership.MemberId, Start.AddDays(20), 10),
                    new MembershipResumedEvent(membership.Id, membership.MemberId, Start.AddDays(60))
                },
                membership.DomainEvents);
        }

        [Fact]
        public void ExtendEndDate_WhilePaused_IsKeptOnResume()
        {
            var membership = Active();
            membership.Pause(Start.AddDays(20));

            // The 5 extra days survive the resume: 50 + 10 + 5 gives day 65.
            Assert.True(membership.ExtendEndDate(5).IsSuccess);
            membership.Resume(Start.AddDays(50));
            Assert.Equal(Start.AddDays(65), membership.EndDate);
        }

        [Fact]
        public void PauseAndResume_RefuseWrongStates()
        {
            var membership = Active();
            // An active membership cannot be resumed. Pausing exactly on its end day counts as
            // expired, although check-in at that instant is allowed.
            AssertFails(membership.Resume(Start), "Membership.NotPaused");
            AssertFails(membership.Pause(Start.AddDays(30)), "Membership.Expired");

            membership.Pause(Start);
            // A second pause fails with NotActive, and only the first pause raised an event.
            AssertFails(membership.Pause(Start), "Membership.NotActive");
            Assert.Single(membership.DomainEvents);
        }

        [Fact]
        public void Cancel_ClearsPause_AndSecondCancelFails()
        {
            var membership = Active();
            // Cancelling a paused membership is allowed and clears the pause state.
            membership.Pause(Start);

            Assert.True(membership.Cancel("taşındı", Start.AddDays(1)).IsSuccess);
            Assert.Equal(MembershipStatus.Cancelled, membership.Status);
            Assert.False(membership.IsPaused);
            Assert.Null(membership.RemainingDaysAtPause);
            Assert.Equal(Start.AddDays(1), membership.CancelledAt);
            Assert.Equal(new MembershipCancelledEvent(membership.Id, membership.MemberId, "taşındı"), membership.DomainEvents.Last());

            // Once cancelled, another cancel is refused, and Expire reports Cancelled.
            AssertFails(membership.Cancel("tekrar"), "Membership.AlreadyCancelled");
            AssertFails(membership.Expire(), "Membership.Cancelled");
        }

        [Fact]
        public void Expire_EndsMembership_AndRaisesEvent()
        {
            var membership = Active();

            Assert.True(membership.Expire().IsSuccess);
            Assert.Equal(MembershipStatus.Expired, membership.Status);
            Assert.False(membership.IsActive);
            Assert.IsType<MembershipExpiredEvent>(Assert.Single(membership.DomainEvents));
        }

        [Fact]
        public void ActivationAndRenewal_FollowTheStatusRules()
        {
            var membership = Active();
            // Reactivate needs an expired or paused membership, so an active one is refused. Zero
            // extension days are also rejected.
            AssertFails(membership.Reactivate(Start, Start.AddDays(30)), "Membership.NotExpiredOrPaused");
            AssertFails(membership.ExtendEndDate(0), "Membership.InvalidDays");
            Assert.True(membership.ExtendEndDate(5).IsSuccess);
            // Extending by 5 moves the end from day 30 to day 35.
            Assert.Equal(Start.AddDays(35), membership.EndDate);

            membership.Expire();
            AssertFails(membership.Activate(), "Membership.Expired");
            // After expiry, Activate is refused, but Reactivate sets new dates and returns the
            // membership to Active, ending on day 70.
            Assert.True(membership.Reactivate(Start.AddDays(40), Start.AddDays(70)).IsSuccess);
            Assert.Equal(MembershipStatus.Active, membership.Status);
            Assert.Equal(Start.AddDays(70), membership.EndDate);

            membership.Pause(Start.AddDays(50));
            // Upgrading a paused membership returns it to Active, clears the pause and stores the
            // new price.
            Assert.True(membership.Upgrade(Guid.NewGuid(), 1500m, Start.AddDays(400)).IsSuccess);
            Assert.Equal(MembershipStatus.Active, membership.Status);
            Assert.False(membership.IsPaused);
            Assert.Equal(1500m, membership.PriceAtPurchase);

            membership.EnableAutoRenew();
            Assert.True(membership.AutoRenew);
            membership.DisableAutoRenew();
            Assert.False(membership.AutoRenew);

            membership.Cancel(null);
            // After cancellation, Activate and ExtendEndDate fail with Cancelled, but Upgrade
            // fails with NotActive, so the codes differ by operation.
            AssertFails(membership.Activate(), "Membership.Cancelled");
            AssertFails(membership.ExtendEndDate(5), "Membership.Cancelled");
            AssertFails(membership.Upgrade(Guid.NewGuid(), 1m, Start), "Membership.NotActive");
        }

        [Fact]
        public void Approve_PendingMembership_GivesThirtyDaysAMonth()
        {
            var membership = Pending();
            Assert.False(membership.IsActive);
            // A pending membership is not active and cannot be activated until approved, but it
            // accepts a payment token.
            AssertFails(membership.Activate(), "Membership.NotApproved");
            Assert.True(membership.SetPaymentToken("tok_1").IsSuccess);
            Assert.Equal("tok_1", membership.PaymentToken);

            var approver = Guid.NewGuid();
            // Approving 3 months gives 3 × 30 = 90 days from StartDate, not calendar months.
            Assert.True(membership.Approve(approver, 3).IsSuccess);

            Assert.Equal(MembershipStatus.Active, membership.Status);
            Assert.Equal(approver, membership.ApprovedBy);
            Assert.Equal(membership.StartDate.AddDays(90), membership.EndDate);
            // The single activation event carries an empty PlanName and the price given at
            // creation.
            Assert.Equal(new MembershipActivatedEvent(membership.Id, membership.MemberId, string.Empty, 900m), Assert.Single(membership.DomainEvents));
            // After approval, every operation checked here that needs a pending membership fails
            // with NotPending.
            AssertFails(membership.SetPaymentToken("tok_2"), "Membership.NotPending");
            AssertFails(membership.Approve(approver, 3), "Membership.NotPending");
            AssertFails(membership.Reject("geç"), "Membership.NotPending");
        }

        [Fact]
        public void Reject_PendingMembership_CannotBeApprovedLater()
        {
            var membership = Pending();

            // Rejection stores the reason and is final: approval then fails with NotPending, and
            // Activate fails with NotApproved.
            Assert.True(membership.Reject("belge eksik").IsSuccess);
            Assert.Equal(MembershipStatus.Rejected, membership.Status);
            Assert.Equal("belge eksik", membership.RejectedReason);
            AssertFails(membership.Approve(Guid.NewGuid(), 1), "Membership.NotPending");
            AssertFails(membership.Activate(), "Membership.NotApproved");
        }
    }
}
