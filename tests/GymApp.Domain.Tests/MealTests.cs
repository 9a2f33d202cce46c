/*
 * Checks that a meal's totals are the sums of its items' fields. Decimals keep these sums exact,
 * so 250.5 + 100 gives 350.5 calories.
 */
using GymApp.Domain.Entities;
using Xunit;

namespace GymApp.Domain.Tests
{
    public class MealTests
    {
        [Fact]
        public void Totals_AreSumsOfItems()
        {
            var meal = new Meal();
            meal.Items.Add(new MealItem { Calories = 250.5m, Protein = 20m, Carbs = 30m, Fat = 5m });
            meal.Items.Add(new MealItem { Calories = 100m, Protein = 1.5m, Carbs = 12m, Fat = 0.5m });

            Assert.Equal(350.5m, meal.TotalCalories);
            // 20 + 1.5 gives 21.5 protein, 30 + 12 gives 42 carbs, and 5 + 0.5 gives 5.5 fat.
            Assert.Equal(21.5m, meal.TotalProtein);
            Assert.Equal(42m, meal.TotalCarbs);
            Assert.Equal(5.5m, meal.TotalFat);
        }
    }
}
