/*
 * Lets options classes expose their configuration section path as a static member.
 */
namespace Shared.Abstractions;

public interface IAppOptions
{
    static abstract string ConfigSectionPath { get; }
}
