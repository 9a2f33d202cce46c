/*
 * Stores one food entry of a meal: its name, optional brand and external id, an amount in Unit,
 * and the nutrient values that Meal sums into its totals.
 */
using System;
using GymApp.Domain.ValueObjects;

namespace GymApp.Domain.Entities
{
    public class MealItem : BaseEntity
    {
        public Guid MealId { get; set; }

        public Meal Meal { get; set; } = null!;

        public string FoodName { get; set; } = string.Empty;

        public string? Brand { get; set; }

        public string? ExternalFoodId { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// Unit is "gr" unless another unit is set.
        /// </summary>
        public string Unit { get; set; } = "gr";

        public decimal Calories { get; set; }

        public decimal Protein { get; set; }

        public decimal Carbs { get; set; }

        public decimal Fat { get; set; }
    }
}
