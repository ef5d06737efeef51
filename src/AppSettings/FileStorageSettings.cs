namespace Shared.AppSettings;

public sealed class FileStorageSettings
{
    public const string ConfigSectionPath = "FileStorage";

    /// <summary>
    /// Defaults to "Local" when the section omits it.
    /// </summary>
    public string Provider { get; init; } = "Local";

    /// <summary>
    /// Gets the base path used for storing uploaded files.
    /// It could be a relative path or an absolute path depending on the deployment environment.
    /// </summary>
    public string BasePath { get; init; } = "uploads";

    /// <summary>
    /// Optional; left null unless configured.
    /// </summary>
    public string? BaseUrl { get; init; }

    /// <summary>
    /// Path to the credentials file used by the storage provider.
    /// </summary>
    public string? CredentialsPath { get; init; }
}
