/*
 * Email value object. It accepts text with exactly one '@' and something on each side, and throws
 * DomainException otherwise. For example, "a@b" passes, while "a@@b" splits into three parts and
 * fails.
 */
using GymApp.Domain.Exceptions;

namespace GymApp.Domain.ValueObjects
{
    public sealed record Email
    {
        public Email(string value)
        {
            var parts = value.Split('@');
            if (parts.Length != 2 || parts[0].Length == 0 || parts[1].Length == 0)
                throw new DomainException($"'{value}' geçerli bir e-posta adresi değil.");

            Value = value;
        }

        public string Value { get; }
    }
}
