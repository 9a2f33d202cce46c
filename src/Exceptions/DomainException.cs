using System;

namespace GymApp.Domain.Exceptions
{
    /// <summary>
    /// Exception for broken domain rules, thrown by the value objects on invalid input.
    /// </summary>
    public class DomainException : Exception
    {
        public DomainException(string message) : base(message)
        {
        }
    }
}
