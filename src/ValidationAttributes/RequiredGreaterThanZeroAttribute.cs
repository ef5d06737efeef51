/*
 * Accepts a value only when its string form parses as an int greater than zero; null fails.
 */
using System.ComponentModel.DataAnnotations;

namespace Shared.ValidationAttributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class RequiredGreaterThanZeroAttribute : ValidationAttribute
{
    public override bool IsValid(object? value) =>
        value is not null && int.TryParse(value.ToString(), out int number) && number > 0;
}
