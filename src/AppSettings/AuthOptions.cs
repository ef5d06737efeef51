/*
 * Holds an attempt limit and a block duration in seconds, each marked so that validation requires
 * a positive integer.
 */
using Shared.Abstractions;
using Shared.ValidationAttributes;

namespace Shared.AppSettings;

public sealed class AuthOptions : IAppOptions
{
    public static string ConfigSectionPath => "AuthOptions";

    [RequiredGreaterThanZero]
    public int MaximumAttempts { get; private init; }

    [RequiredGreaterThanZero]
    public int SecondsBlocked { get; private init; }
}
