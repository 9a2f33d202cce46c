/*
 * Holds a gym member's profile, branch, notification settings and gamification progress, and
 * decides whether the member may check in. EarnXP adds points and can raise Level through
 * CalculateLevel. CanCheckIn weighs the member's own flags and branch against the state of the
 * loaded Memberships.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GymApp.Domain.Exceptions;
using GymApp.Domain.ValueObjects;

namespace GymApp.Domain.Entities
{
    public class Member : BaseEntity
    {
        public Guid? UserId { get; set; }
        public string FirstName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public Email Email { get; set; } = new("placeholder@example.com");
        public PhoneNumber Phone { get; set; } = new("0000000");
        public DateTime? BirthDate { get; set; }
        public string? Gender { get; set; }
        public bool IsActive { get; set; } = true;
        public int Level { get; set; } = 1;
        public int StreakCount { get; set; }
        public DateTime? LastCheckinDate { get; set; }
        public string? Address { get; set; }
        public string? HealthInfo { get; set; }
        public string? PhotoUrl { get; set; }
        public int ExperiencePoints { get; set; }
        public string? EmergencyContactName { get; set; }
        public string? EmergencyContactPhone { get; set; }
        public bool IsPushNotificationsEnabled { get; set; } = true;
        public bool IsEmailNotificationsEnabled { get; set; } = true;
        public Guid BranchId { get; set; }
        public Branch Branch { get; set; } = null!;
        public string? StripeCustomerId { get; set; }

        public User? User { get; set; }
        public ICollection<MemberTrainerAllocation> TrainerAllocations { get; set; } = new List<MemberTrainerAllocation>();
        public ICollection<Membership> Memberships { get; set; } = new List<Membership>();

        // Gamification Methods
        public void EarnXP(int points)
        {
            // Points are added as given, so a negative value lowers the XP total but, because of
            // the check below, never the level.
            ExperiencePoints += points;
            
            // Levels: 0-499 (1), 500-1499 (2), 1500-2999 (3), 3000-4999 (4), 5000+ (5)
            int newLevel = CalculateLevel(ExperiencePoints);
            
            // Level only goes up: moving from 450 to 550 XP lifts level 1 to 2, and a later drop
            // below 500 still keeps level 2.
            if (newLevel > Level)
            {
                Level = newLevel;
            }
        }

        /// <summary>
        /// The bounds are tested from the lowest up, and the first one the XP falls below sets the
        /// level; 1499 gives 2 and 1500 gives 3.
        /// </summary>
        private static int CalculateLevel(int xp)
        {
            if (xp < 500) return 1;
            if (xp < 1500) return 2;
            if (xp < 3000) return 3;
            if (xp < 5000) return 4;
            return 5;
        }

        public bool CanCheckIn(Guid branchId, DateTime now)
        {
            if (IsDeleted || !IsActive)
                return false;

            if (BranchId != branchId)
                return false;

            // A membership counts when it is active, not paused and ends at or after now, so one
            // that ends exactly now still counts; an empty collection returns false.
            return Memberships.Any(m =>
                m.IsActive
                && !m.IsPaused
                && m.EndDate >= now);
        }
    }
}
