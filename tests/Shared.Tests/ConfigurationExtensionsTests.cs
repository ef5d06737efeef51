/*
 * Checks how options are read from configuration: JWT and auth options are bound and validated, a
 * caller's own instance is validated without binding, and plain settings are bound with defaults
 * for unset keys. It also checks which values the greater-than-zero attribute accepts. Each test
 * builds an in-memory configuration from key/value pairs, or reads the shared fixture holding a
 * complete valid set for both option sections.
 */
using Microsoft.Extensions.Configuration;
using Shared.AppSettings;
using Shared.Extensions;
using Shared.ValidationAttributes;
using System.ComponentModel.DataAnnotations;
using Xunit;

namespace Shared.Tests;

public sealed class ConfigurationExtensionsTests
{
    /// <summary>
    /// A colon in a key nests it under a section, so "JwtOptions:Seconds" becomes Seconds inside
    /// the JwtOptions section.
    /// </summary>
    private static IConfiguration Configuration(params (string Key, string? Value)[] pairs) =>
        new ConfigurationBuilder()
            .AddInMemoryCollection(pairs.Select(pair => new KeyValuePair<string, string?>(pair.Key, pair.Value)))
            .Build();

    /// <summary>
    /// This is built once and shared by every test, so no test may change it.
    /// </summary>
    private static readonly IConfiguration Valid = Configuration(
        ("JwtOptions:Audience", "app"), ("JwtOptions:Issuer", "api"), ("JwtOptions:Secret", "secret"), ("JwtOptions:Seconds", "60"),
        ("AuthOptions:MaximumAttempts", "3"), ("AuthOptions:SecondsBlocked", "30"));

    [Fact]
    public void LoadsOptionsIntoPrivateInitProperties()
    {
        JwtOptions jwt = Valid.GetValidatedOptions<JwtOptions>(JwtOptions.ConfigSectionPath);
        AuthOptions auth = Valid.GetValidatedOptions<AuthOptions>(AuthOptions.ConfigSectionPath);

        // The configuration strings are converted on binding, so "60" becomes the int 60.
        Assert.Equal(("app", "api", "secret", 60), (jwt.Audience, jwt.Issuer, jwt.Secret, jwt.Seconds));
        Assert.Equal((3, 30), (auth.MaximumAttempts, auth.SecondsBlocked));
    }

    [Fact]
    public void RefusesBadOptionsAndMissingSection()
    {
        // There are three faults here: Audience is empty, Secret is absent and Seconds is 0. The
        // expected message names the type once and joins all three with semicolons.
        IConfiguration configuration = Configuration(
            ("JwtOptions:Audience", ""), ("JwtOptions:Issuer", "api"), ("JwtOptions:Seconds", "0"));

        ValidationException exception = Assert.Throws<ValidationException>(
            () => configuration.GetValidatedOptions<JwtOptions>(JwtOptions.ConfigSectionPath));

        Assert.Equal("JwtOptions: Audience is required; Secret is required; Seconds must be greater than 0", exception.Message);
        // A section path that isn't in the configuration is expected to throw
        // InvalidOperationException rather than ValidationException.
        Assert.Throws<InvalidOperationException>(() => Valid.GetValidatedOptions<AuthOptions>("Missing"));
    }

    [Fact]
    public void ValidatesCallersInstanceWithoutBinding()
    {
        JwtOptions own = Valid.GetValidatedOptions<JwtOptions>(JwtOptions.ConfigSectionPath);
        IConfiguration empty = Configuration();

        // An empty configuration still returns the same object, so a passed instance is only
        // validated. The next call shows that a fresh AuthOptions fails even though Valid holds
        // good values, because nothing is bound into it.
        Assert.Same(own, empty.GetValidatedOptions(JwtOptions.ConfigSectionPath, options: own));
        Assert.Throws<ValidationException>(
            () => Valid.GetValidatedOptions(AuthOptions.ConfigSectionPath, options: new AuthOptions()));
    }

    /// <summary>
    /// The string "5" passes, so strings are parsed as well as ints; 0, null and text that is not a
    /// number fail.
    /// </summary>
    [Theory]
    [InlineData(5, true)]
    [InlineData("5", true)]
    [InlineData(0, false)]
    [InlineData(null, false)]
    [InlineData("abc", false)]
    public void RequiredGreaterThanZeroAcceptsOnlyIntsAboveZero(object? value, bool expected)
    {
        Assert.Equal(expected, new RequiredGreaterThanZeroAttribute().IsValid(value));
    }

    [Fact]
    public void PlainSettingsBindAndKeepDefaults()
    {
        IConfiguration configuration = Configuration(
            ("FileStorage:BaseUrl", "https://files"), ("InviteSettings:TokenValidityHours", "24"),
            ("SupportSettings:RecipientEmail", "help@example.com"), ("BucketSettings:BucketName", "private"));

        // The ! is needed because Get returns null for a missing section; every section read here
        // has at least one key.
        FileStorageSettings files = configuration.GetSection(FileStorageSettings.ConfigSectionPath).Get<FileStorageSettings>()!;
        InviteSettings invite = configuration.GetSection(InviteSettings.ConfigSectionPath).Get<InviteSettings>()!;

        // Only BaseUrl and TokenValidityHours are set, so the other properties are expected to
        // keep their defaults.
        Assert.Equal(("Local", "uploads", "https://files"), (files.Provider, files.BasePath, files.BaseUrl));
        Assert.Equal(("https://localhost", 24, "set-password"), (invite.FrontendBaseUrl, invite.TokenValidityHours, invite.SetPasswordPath));
        Assert.Equal("help@example.com", configuration.GetSection(SupportSettings.ConfigSectionPath).Get<SupportSettings>()!.RecipientEmail);
        Assert.Equal("private", configuration.GetSection(BucketSettings.Section).Get<BucketSettings>()!.BucketName);
    }
}
