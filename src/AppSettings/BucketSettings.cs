/*
 * Holds two optional bucket names and a constant naming their configuration section.
 */
namespace Shared.AppSettings;

public sealed class BucketSettings
{
    public const string Section = "BucketSettings";

    public string? BucketName { get; init; }

    public string? PublicBucketName { get; init; }
}
