/*
 * Holds an optional recipient email and the name of its configuration section.
 */
namespace Shared.AppSettings;

public sealed class SupportSettings
{
    public const string ConfigSectionPath = "SupportSettings";

    public string? RecipientEmail { get; set; }
}
