namespace Shared.AppSettings;

public sealed class InviteSettings
{
    public const string ConfigSectionPath = "InviteSettings";

    /// <summary>
    /// Base URL of the frontend application used to build invite links.
    /// e.g. "https://localhost" for local dev, "https://app.example.com" for production.
    /// </summary>
    public string FrontendBaseUrl { get; init; } = "https://localhost";

    /// <summary>
    /// How many hours an invite token remains valid before it expires.
    /// </summary>
    public int TokenValidityHours { get; init; } = 168; // 7 days

    /// <summary>
    /// Path on the frontend where the user completes sign-up.
    /// </summary>
    public string SetPasswordPath { get; init; } = "set-password";
}
