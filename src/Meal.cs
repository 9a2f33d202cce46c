/*
 * Records one member's meal on a date, optionally under a nutrition plan, and works out its
 * nutrition totals from its items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GymApp.Domain.Enums;
using GymApp.Domain.ValueObjects;

namespace GymApp.Domain.Entities
{
    public class Meal : BaseEntity
    {
        public Guid MemberId { get; set; }
        public Member Member { get; set; } = null!;

        public Guid? NutritionPlanId { get; set; }
        public NutritionPlan? NutritionPlan { get; set; }

        public DateTime MealDate { get; set; }
        public MealType Type { get; set; }

        public virtual ICollection<MealItem> Items { get; set; } = new List<MealItem>();

        /// <summary>
        /// The totals are summed from Items on every read and never stored, so an empty or unloaded
        /// collection gives 0; items of 120 and 80 calories give 200.
        /// </summary>
        public decimal TotalCalories => Items.Sum(i => i.Calories);
        public decimal TotalProtein => Items.Sum(i => i.Protein);
        public decimal TotalCarbs => Items.Sum(i => i.Carbs);
        public decimal TotalFat => Items.Sum(i => i.Fat);
    }
}
