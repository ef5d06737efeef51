/*
 * Holds an audience, an issuer, a secret and a seconds count. The private init setters are filled
 * only when binding includes non-public properties, which GetValidatedOptions turns on.
 */
using Shared.Abstractions;
using Shared.ValidationAttributes;
using System.ComponentModel.DataAnnotations;

namespace Shared.AppSettings;

public sealed class JwtOptions : IAppOptions
{
    public static string ConfigSectionPath => "JwtOptions";

    [Required]
    public string Audience { get; private init; } = string.Empty;
    
    [Required]
    public string Issuer { get; private init; } = string.Empty;

    [Required]
    public string Secret { get; private init; } = string.Empty;

    [RequiredGreaterThanZero]
    public int Seconds { get; private init; }
}
