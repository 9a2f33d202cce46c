/*
 * Tracks a member's personal training package with a trainer, as a session count under an IsActive
 * flag. UseSession lowers the count and RefundSession raises it. The setters are private, so every
 * change goes through Create or the methods that return Result. Reaching zero remaining sessions
 * turns the package off and raises PtPackageCompletedEvent. Update resizes the package but keeps
 * the number of sessions already used.
 */
using System;
using GymApp.Shared.Models;

namespace GymApp.Domain.Entities
{
    public class MemberTrainerAllocation : BaseEntity
    {
        public Guid MemberId { get; private set; }
        public Member Member { get; private set; } = null!;

        public Guid TrainerId { get; private set; }
        public Trainer Trainer { get; private set; } = null!;

        public DateTime StartDate { get; private set; }
        public DateTime? EndDate { get; private set; }

        public int TotalSessions { get; private set; }
        public int RemainingSessions { get; private set; }
        public bool IsActive { get; private set; } = true;
        public string? Notes { get; private set; }

        /// <summary>
        /// Because this constructor is protected, Create is the public way to build an allocation.
        /// </summary>
        protected MemberTrainerAllocation() { }

        /// <summary>
        /// The package starts full and active. totalSessions is not checked here, so 0 gives an
        /// active package that UseSession refuses with Allocation.NoSessions.
        /// </summary>
        public static MemberTrainerAllocation Create(Guid memberId, Guid trainerId, Guid tenantId, int totalSessions, DateTime startDate, DateTime? endDate, string? notes)
        {
            return new MemberTrainerAllocation
            {
                MemberId = memberId,
                TrainerId = trainerId,
                TenantId = tenantId,
                TotalSessions = totalSessions,
                RemainingSessions = totalSessions,
                StartDate = startDate,
                EndDate = endDate,
                Notes = notes,
                IsActive = true
            };
        }

        /// <summary>
        /// Example: with 10 total and 1 remaining, the count drops to 0, the package goes inactive
        /// and the completion event carries TotalSessions 10.
        /// </summary>
        public Result UseSession()
        {
            if (!IsActive)
                return Result.Failure(new Error("Allocation.Inactive", "Bu PT paketi aktif değil."));

            if (RemainingSessions <= 0)
                return Result.Failure(new Error("Allocation.NoSessions", "Kullanılabilir seans kalmadı."));

            RemainingSessions--;
            UpdatedAt = DateTime.UtcNow;
            
            if (RemainingSessions == 0)
            {
                IsActive = false;
                AddDomainEvent(new Events.PtPackageCompletedEvent(Id, MemberId, TrainerId, TotalSessions));
            }

            return Result.Success();
        }

        /// <summary>
        /// Fails only when no session has been used. Otherwise one session comes back and the
        /// package becomes active again, including one that Deactivate turned off.
        /// </summary>
        public Result RefundSession()
        {
            if (RemainingSessions >= TotalSessions)
                return Result.Failure(new Error("Allocation.NothingToRefund", "İade edilecek seans yok."));

            RemainingSessions++;
            
            if (!IsActive)
            {
                IsActive = true;
            }

            UpdatedAt = DateTime.UtcNow;

            return Result.Success();
        }

        /// <summary>
        /// The used count stays fixed. With 10 total and 4 remaining, 6 are used: a new total of 8
        /// leaves 2, a total of 6 leaves 0 and completes an active package, and 5 fails.
        /// </summary>
        public Result Update(int totalSessions, DateTime startDate, DateTime? endDate, string? notes)
        {
            if (totalSessions < 1)
                return Result.Failure(new Error("Allocation.InvalidSessions", "Seans sayısı en az 1 olmalıdır."));

            var usedSessions = TotalSessions - RemainingSessions;
            if (totalSessions < usedSessions)
                return Result.Failure(new Error("Allocation.SessionsBelowUsed", $"Toplam seans kullanılan seans sayısından ({usedSessions}) az olamaz."));

            // This is read before TotalSessions changes, so it shows whether the old package was
            // used up.
            var wasCompleted = RemainingSessions == 0;
            TotalSessions = totalSessions;
            RemainingSessions = totalSessions - usedSessions;
            // Reaching zero completes the package as UseSession does; a completed package that
            // gets more sessions is usable again.
            if (RemainingSessions == 0 && IsActive)
            {
                IsActive = false;
                AddDomainEvent(new Events.PtPackageCompletedEvent(Id, MemberId, TrainerId, TotalSessions));
            }
            else if (RemainingSessions > 0 && wasCompleted)
            {
                IsActive = true;
            }
            StartDate = startDate;
            EndDate = endDate;
            Notes = notes;
            UpdatedAt = DateTime.UtcNow;

            return Result.Success();
        }

        public Result Deactivate()
        {
            if (!IsActive)
                return Result.Failure(new Error("Allocation.AlreadyInactive", "Bu PT paketi zaten pasif."));

            IsActive = false;
            UpdatedAt = DateTime.UtcNow;

            return Result.Success();
        }
    }
}
