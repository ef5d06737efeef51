/*
 * Turns a configuration section into an options object and checks it by reflection.
 * GetValidatedOptions binds the required section, including non-public setters, and falls back to
 * a default instance if binding yields null. Validate then gathers every Required and
 * RequiredGreaterThanZero failure and throws a single ValidationException that lists them all.
 */
using Microsoft.Extensions.Configuration;
using Shared.Abstractions;
using Shared.ValidationAttributes;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Shared.Extensions;

public static class ConfigurationExtensions
{
    public static TOptions GetValidatedOptions<TOptions>(
        this IConfiguration configuration,
        string sectionName,
        TOptions? options = null
    ) where TOptions : class, IAppOptions
    {
        // A caller-supplied options object skips binding entirely but is still validated.
        options ??= configuration
            .GetRequiredSection(key: sectionName)
            .Get<TOptions>(config =>
            {
                config.BindNonPublicProperties = true;
            }) ?? Activator.CreateInstance<TOptions>();

        return Validate(options: options);
    }

    private static TOptions Validate<TOptions>(TOptions options) where TOptions : class
    {
        List<string> errors = new List<string>();

        foreach (PropertyInfo prop in options.GetType().GetProperties())
        {
            object? value = prop.GetValue(options);
            
            // Required annotation
            RequiredAttribute? requiredAttribute = prop.GetCustomAttribute<RequiredAttribute>();
            if (requiredAttribute is not null)
            {
                // Zero counts as empty for ints, so a Required int of 0 fails even without the
                // greater-than-zero check.
                bool isEmpty =
                    value is null ||
                    (value is string strValue && string.IsNullOrWhiteSpace(strValue)) ||
                    (value is int i && i == 0);

                if (isEmpty)
                {
                    errors.Add($"{prop.Name} is required");
                }
            }

            // RequiredGreaterThanZero only on ints
            RequiredGreaterThanZeroAttribute? greaterThanZeroAttribute = prop.GetCustomAttribute<RequiredGreaterThanZeroAttribute>();
            if (greaterThanZeroAttribute != null && prop.PropertyType == typeof(int))
            {
                // For example, SecondsBlocked of -3 adds "SecondsBlocked must be greater than 0".
                var number = (int?)value ?? 0;
                if (number <= 0)
                {
                    errors.Add($"{prop.Name} must be greater than 0");
                }
            }
        }

        if (errors.Any())
        {
            // For example: "JwtOptions: Secret is required; Seconds must be greater than 0".
            throw new ValidationException(
                $"{options.GetType().Name}: {string.Join("; ", errors)}"
            );
        }

        return options;
    }
}
