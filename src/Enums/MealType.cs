/*
 * Meal kinds; with no explicit values, Breakfast is 0 and Dinner 3.
 */
namespace GymApp.Domain.Enums
{
    public enum MealType
    {
        Breakfast,
        Lunch,
        Snack,
        Dinner
    }
}
