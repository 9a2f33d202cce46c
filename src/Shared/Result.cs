/*
 * Success or failure outcome with an optional Error. The private constructor leaves the two
 * factories as the only way to build one. Success therefore carries no Error, and Failure is built
 * with one.
 */
namespace GymApp.Shared.Models
{
    public class Result
    {
        private Result(bool isSuccess, Error? error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        public bool IsSuccess { get; }
        public Error? Error { get; }

        public static Result Success() => new(true, null);

        public static Result Failure(Error error) => new(false, error);
    }
}
