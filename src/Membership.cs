/*
 * Models one member's subscription to a plan at a branch as a state machine over MembershipStatus,
 * with IsActive and IsPaused set along with Status. A membership starts either Active through
 * Create or PendingApproval through CreatePending. It then moves through Approve or Reject, Pause
 * and Resume, Expire, Activate, Reactivate, Upgrade and Cancel. Each transition checks the current
 * Status and, when the status does not fit, returns a failed Result and changes nothing. Most
 * transitions raise a domain event when they succeed. Pause stores the days left, so Resume can
 * set EndDate forward past the time spent paused.
 */
using System;
using GymApp.Domain.Enums;
using GymApp.Shared.Models;

namespace GymApp.Domain.Entities
{
    public class Membership : BaseEntity
    {
        public Guid MemberId { get; private set; }
        public Guid PlanId { get; private set; }
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
        public MembershipStatus Status { get; private set; } = MembershipStatus.Active;
        public bool IsActive { get; private set; } = true;

        public Member Member { get; private set; } = null!;
        public MembershipPlan Plan { get; private set; } = null!;
        
        /// <summary>
        /// Set at creation and replaced only by Upgrade; the events raised by Activate, Approve and
        /// Reactivate carry this price.
        /// </summary>
        public decimal PriceAtPurchase { get; private set; }

        public DateTime? CancelledAt { get; private set; }
        public string? CancellationReason { get; private set; }

        public Guid BranchId { get; private set; }
        public Branch Branch { get; private set; } = null!;

        public bool IsPaused { get; private set; }
        public DateTime? PauseDate { get; private set; }
        /// <summary>
        /// Whole days left at the moment of pausing, written by Pause and read by Resume. Resume,
        /// Cancel, Activate, Upgrade and Reactivate clear it.
        /// </summary>
        public int? RemainingDaysAtPause { get; private set; }

        public Guid? ApprovedBy { get; private set; }
        public DateTime? ApprovedAt { get; private set; }
        public string? RejectedReason { get; private set; }
        public DateTime? RejectedAt { get; private set; }

        // Auto-Renewal ve Payment Token fields
        public bool AutoRenew { get; private set; }
        /// <summary>
        /// Set only through SetPaymentToken, which accepts a token only while the membership is
        /// PendingApproval.
        /// </summary>
        public string? PaymentToken { get; private set; }

        /// <summary>
        /// Because this constructor is protected, outside code builds memberships through Create or
        /// CreatePending.
        /// </summary>
        protected Membership() { }

        /// <summary>
        /// Builds a membership that is already running, using the caller's dates and price. The two
        /// dates are not compared with each other, and no event is raised.
        /// </summary>
        public static Membership Create(Guid memberId, Guid planId, Guid branchId, Guid tenantId, DateTime startDate, DateTime endDate, decimal priceAtPurchase)
        {
            return new Membership
            {
                MemberId = memberId,
                PlanId = planId,
                BranchId = branchId,
                TenantId = tenantId,
                StartDate = startDate,
                EndDate = endDate,
                PriceAtPurchase = priceAtPurchase,
                Status = MembershipStatus.Active,
                IsActive = true,
                IsPaused = false
            };
        }

        /// <summary>
        /// Both dates start as the current UTC time and IsActive is false; Approve later replaces
        /// the dates with the real period.
        /// </summary>
        public static Membership CreatePending(Guid memberId, Guid planId, Guid branchId, Guid tenantId, decimal priceAtPurchase)
        {
            var now = DateTime.UtcNow;
            return new Membership
            {
                MemberId = memberId,
                PlanId = planId,
                BranchId = branchId,
                TenantId = tenantId,
                StartDate = now,
                EndDate = now,
                PriceAtPurchase = priceAtPurchase,
                Status = MembershipStatus.PendingApproval,
                IsActive = false,
                IsPaused = false
            };
        }

        /// <summary>
        /// Only an Active membership whose EndDate is still after pauseDate can be paused.
        /// UpdatedAt takes pauseDate, not the clock.
        /// </summary>
        public Result Pause(DateTime pauseDate)
        {
            if (Status != MembershipStatus.Active)
                return Result.Failure(new Error("Membership.NotActive", "Sadece aktif üyelikler dondurulabilir."));

            if (EndDate <= pauseDate)
                return Result.Failure(new Error("Membership.Expired", "Süresi dolmuş bir üyelik dondurulamaz."));

            // The int cast drops part days, so an EndDate 10.7 days after pauseDate stores 10.
            var remainingDays = (int)(EndDate - pauseDate).TotalDays;

            Status = MembershipStatus.Paused;
            IsActive = false;
            IsPaused = true;
            PauseDate = pauseDate;
            RemainingDaysAtPause = remainingDays;
            UpdatedAt = pauseDate;

            AddDomainEvent(new Events.MembershipPausedEvent(Id, MemberId, pauseDate, remainingDays));

            return Result.Success();
        }

        /// <summary>
        /// Rebuilds EndDate from the resume day, so time spent paused is not counted; 10 stored
        /// days resumed on the 1st end on the 11th.
        /// </summary>
        public Result Resume(DateTime resumeDate)
        {
            if (Status != MembershipStatus.Paused)
                return Result.Failure(new Error("Membership.NotPaused", "Bu üyelik dondurulmuş durumda değil."));

            // Stops a Paused membership that has no stored days, so AddDays never receives a null.
            if (!RemainingDaysAtPause.HasValue)
                return Result.Failure(new Error("Membership.InvalidState", "Dondurulan üyelik için kalan gün bilgisi bulunamadı."));

            var newEndDate = resumeDate.AddDays(RemainingDaysAtPause.Value);

            Status = MembershipStatus.Active;
            IsActive = true;
            IsPaused = false;
            EndDate = newEndDate;
            PauseDate = null;
            RemainingDaysAtPause = null;
            UpdatedAt = resumeDate;

            AddDomainEvent(new Events.MembershipResumedEvent(Id, MemberId, newEndDate));

            return Result.Success();
        }

        /// <summary>
        /// Any status except Cancelled can be cancelled, including PendingApproval, Rejected and
        /// Expired. Pause data is cleared, and cancelledAt defaults to the current UTC time.
        /// </summary>
        public Result Cancel(string? reason, DateTime? cancelledAt = null)
        {
            if (Status == MembershipStatus.Cancelled)
                return Result.Failure(new Error("Membership.AlreadyCancelled", "Bu üyelik zaten iptal edilmiş."));

            var effectiveCancelledAt = cancelledAt ?? DateTime.UtcNow;

            Status = MembershipStatus.Cancelled;
            IsActive = false;
            IsPaused = false;
            PauseDate = null;
            RemainingDaysAtPause = null;
            CancelledAt = effectiveCancelledAt;
            CancellationReason = reason;
            UpdatedAt = effectiveCancelledAt;

            AddDomainEvent(new Events.MembershipCancelledEvent(Id, MemberId, reason));

            return Result.Success();
        }

        /// <summary>
        /// Fails for Cancelled, PendingApproval and Rejected. Otherwise it changes only Status,
        /// IsActive and UpdatedAt and leaves the pause fields as they were.
        /// </summary>
        public Result Expire()
        {
            if (Status == MembershipStatus.Cancelled)
                return Result.Failure(new Error("Membership.Cancelled", "İptal edilmiş üyelik Expired yapılamaz."));

            if (Status == MembershipStatus.PendingApproval || Status == MembershipStatus.Rejected)
                return Result.Failure(new Error("Membership.NotApproved", "Onay bekleyen veya reddedilmiş bir üyelik Expired yapılamaz."));

            Status = MembershipStatus.Expired;
            IsActive = false;
            UpdatedAt = DateTime.UtcNow;

            AddDomainEvent(new Events.MembershipExpiredEvent(Id, MemberId,"Süre dolumu veya yenileme"));
            return Result.Success();
        }

        /// <summary>
        /// Refuses Cancelled, Expired, PendingApproval and Rejected, so of the statuses used in
        /// this class only Active and Paused pass. For a Paused membership it drops the stored days
        /// and keeps EndDate unchanged, unlike Resume.
        /// </summary>
        public Result Activate()
        {
            if (Status == MembershipStatus.Cancelled)
                return Result.Failure(new Error("Membership.Cancelled", "İptal edilmiş üyelik aktifleştirilemez."));

            if (Status == MembershipStatus.Expired)
                return Result.Failure(new Error(
                    "Membership.Expired",
                    "Süresi dolmuş bir üyelik doğrudan aktifleştirilemez; yeni bir bitiş tarihiyle yenilenmesi gerekir (yenileme/quick-renew kullanın)."));

            if (Status == MembershipStatus.PendingApproval || Status == MembershipStatus.Rejected)
                return Result.Failure(new Error("Membership.NotApproved", "Onay bekleyen veya reddedilmiş bir üyelik aktifleştirilemez; önce onaylanmalıdır."));

            Status = MembershipStatus.Active;
            IsActive = true;
            IsPaused = false;
            PauseDate = null;
            RemainingDaysAtPause = null;
            UpdatedAt = DateTime.UtcNow;

            // When Plan is null, the event gets an empty plan name.
            AddDomainEvent(new Events.MembershipActivatedEvent(Id, MemberId, Plan?.Name ?? string.Empty, PriceAtPurchase));

            return Result.Success();
        }

        /// <summary>
        /// Zero or negative days are rejected. The extension is added to the current EndDate even
        /// when that is in the past, and to the stored remaining days of a paused membership.
        /// </summary>
        public Result ExtendEndDate(int days)
        {
            if (Status == MembershipStatus.Cancelled)
                return Result.Failure(new Error("Membership.Cancelled", "İptal edilmiş üyelik uzatılamaz."));

            if (days <= 0)
                return Result.Failure(new Error("Membership.InvalidDays", "Uzatma süresi pozitif olmalıdır."));

            // Example: a Paused membership ending on the 20th with 5 stored days, extended by 3,
            // ends on the 23rd and stores 8, so Resume also grants the extra days.
            EndDate = EndDate.AddDays(days);
            if (Status == MembershipStatus.Paused)
                RemainingDaysAtPause += days;
            UpdatedAt = DateTime.UtcNow;

            return Result.Success();
        }

        /// <summary>
        /// From Paused it restarts at once on the new plan. newEndDate takes the place of the
        /// stored remaining days instead of being added to them, and no event is raised.
        /// </summary>
        public Result Upgrade(Guid newPlanId, decimal newPrice, DateTime newEndDate)
        {
            // Yalnızca fiilen kullanımda olan üyelikler pakete geçirilebilir.
            // PendingApproval (onay bekleyen) üyelikler ödeme alınmadan reaktive edilemez;
            // Rejected (reddedilmiş) bir üyeliği tekrar aktif yapmak iş kuralına uygun değildir.
            if (Status != MembershipStatus.Active && Status != MembershipStatus.Paused)
                return Result.Failure(new Error("Membership.NotActive", "Sadece aktif veya dondurulmuş üyelikler yükseltilebilir. Onay bekleyen veya reddedilmiş bir üyelik önce onaylanmalıdır."));

            PlanId = newPlanId;
            PriceAtPurchase = newPrice;
            EndDate = newEndDate;
            Status = MembershipStatus.Active;
            IsActive = true;
            IsPaused = false;
            PauseDate = null;
            RemainingDaysAtPause = null;
            UpdatedAt = DateTime.UtcNow;

            return Result.Success();
        }

        public Result Approve(Guid approvedBy, int durationMonths)
        {
            if (Status != MembershipStatus.PendingApproval)
                return Result.Failure(new Error("Membership.NotPending", "Sadece onay bekleyen üyelikler onaylanabilir."));

            var now = DateTime.UtcNow;
            StartDate = now;
            // Each month counts as 30 days, so durationMonths 3 gives an EndDate 90 days after
            // approval. The period starts at the approval time, not at the request time.
            EndDate = now.AddDays(durationMonths * 30);
            Status = MembershipStatus.Active;
            IsActive = true;
            ApprovedBy = approvedBy;
            ApprovedAt = now;
            UpdatedAt = now;

            AddDomainEvent(new Events.MembershipActivatedEvent(Id, MemberId, Plan?.Name ?? string.Empty, PriceAtPurchase));

            return Result.Success();
        }

        /// <summary>
        /// Leaves the dates set by CreatePending unchanged and raises no event.
        /// </summary>
        public Result Reject(string? reason)
        {
            if (Status != MembershipStatus.PendingApproval)
                return Result.Failure(new Error("Membership.NotPending", "Sadece onay bekleyen üyelikler reddedilebilir."));

            var now = DateTime.UtcNow;
            Status = MembershipStatus.Rejected;
            IsActive = false;
            RejectedReason = reason;
            RejectedAt = now;
            UpdatedAt = now;

            return Result.Success();
        }

        /// <summary>
        /// Unlike Resume, the caller gives a whole new period, so any stored pause days are
        /// dropped.
        /// </summary>
        public Result Reactivate(DateTime startDate, DateTime endDate)
        {
            // PendingApproval ve Rejected üyelikler kasıtlı olarak hariç tutuldu:
            // yenileme, sadece gerçekten bir üyeliği olan (Expired/Paused) üyeler için anlamlıdır.
            // Onay bekleyen veya reddedilmiş bir üyelik için önce Approve/Reject kullanılmalı.
            if (Status != MembershipStatus.Expired && Status != MembershipStatus.Paused)
                return Result.Failure(new Error(
                    "Membership.NotExpiredOrPaused",
                    "Sadece süresi dolmuş veya dondurulmuş üyelikler yenilenebilir. Onay bekleyen veya reddedilmiş bir üyelik önce onaylanmalı/reddedilmelidir."));

            StartDate = startDate;
            EndDate = endDate;
            Status = MembershipStatus.Active;
            IsActive = true;
            IsPaused = false;
            PauseDate = null;
            RemainingDaysAtPause = null;
            UpdatedAt = DateTime.UtcNow;

            AddDomainEvent(new Events.MembershipActivatedEvent(Id, MemberId, Plan?.Name ?? string.Empty, PriceAtPurchase));

            return Result.Success();
        }

        // Auto-Renewal Methods
        public void EnableAutoRenew()
        {
            // Both auto-renew toggles work in any status and always update UpdatedAt, even when
            // the flag already had that value.
            AutoRenew = true;
            UpdatedAt = DateTime.UtcNow;
        }

        public void DisableAutoRenew()
        {
            AutoRenew = false;
            UpdatedAt = DateTime.UtcNow;
        }

        /// <summary>
        /// Calling this again while the membership is still pending overwrites the earlier token.
        /// </summary>
        public Result SetPaymentToken(string token)
        {
            // Ödeme jetonu yalnızca hâlâ onay bekleyen (PendingApproval) üyelikler için
            // üretilebilir; ödeme/iptal sonrası jeton değiştirilemez.
            if (Status != MembershipStatus.PendingApproval)
                return Result.Failure(new Error("Membership.NotPending", "Sadece onay bekleyen üyelikler için ödeme başlatılabilir."));

            PaymentToken = token;
            UpdatedAt = DateTime.UtcNow;
            return Result.Success();
        }
    }
}
