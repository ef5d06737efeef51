/*
 * Describes entities carrying a creation time, an optional creator and an optional last-update
 * time.
 */
namespace Shared.Abstractions;

public interface IAuditableEntity
{
    DateTime? UpdatedAt { get; set; }

    DateTime CreatedAt { get; set; }

    string? CreatedBy { get; set; }
}
