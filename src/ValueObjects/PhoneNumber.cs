/*
 * Phone number value object that throws DomainException on bad input. The original text, '+'
 * included, is stored as Value.
 */
using System.Linq;
using GymApp.Domain.Exceptions;

namespace GymApp.Domain.ValueObjects
{
    public sealed record PhoneNumber
    {
        public PhoneNumber(string value)
        {
            // An optional leading '+' is allowed before 7 to 15 digits.
            var digits = value.StartsWith('+') ? value[1..] : value;
            // Length is counted after the '+' is dropped, so "+1234567" passes with 7 digits.
            // Spaces or dashes fail the ASCII digit check, so "555-1234567" is refused.
            if (digits.Length < 7 || digits.Length > 15 || !digits.All(char.IsAsciiDigit))
                throw new DomainException($"'{value}' geçerli bir telefon numarası değil.");

            Value = value;
        }

        public string Value { get; }
    }
}
