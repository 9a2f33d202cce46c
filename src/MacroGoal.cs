/*
 * Holds one meal's calorie and macronutrient targets, in whole numbers. NutritionPlanId and the
 * navigation property tie it to a nutrition plan.
 */
using System;

namespace GymApp.Domain.Entities
{
    public class MacroGoal : BaseEntity
    {
        public Guid NutritionPlanId { get; set; }
        public string MealName { get; set; } = string.Empty; // Kahvaltı, Öğle Yemeği, Ara Öğün, Akşam Yemeği
        public int TargetCalories { get; set; }
        public int TargetProteinGrams { get; set; }
        public int TargetCarbGrams { get; set; }
        public int TargetFatGrams { get; set; }

        public NutritionPlan NutritionPlan { get; set; } = null!;
    }
}
