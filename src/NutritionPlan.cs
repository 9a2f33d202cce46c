/*
 * Defines a member's nutrition plan from a start date to an optional end date. It holds a daily
 * water goal in millilitres and per-meal macro goals in MacroGoals.
 */
using System;
using System.Collections.Generic;

namespace GymApp.Domain.Entities
{
    public class NutritionPlan : BaseEntity
    {
        public Guid MemberId { get; set; }
        public string Name { get; set; } = string.Empty;
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int DailyWaterGoalMl { get; set; }
        public bool IsActive { get; set; }

        public Member Member { get; set; } = null!;
        public ICollection<MacroGoal> MacroGoals { get; set; } = new List<MacroGoal>();
    }
}
