/*
 * Loads a JSON configuration file, validates the auth and JWT sections, binds four plain settings
 * sections, and prints each result as its type name followed by JSON. Sections missing from the
 * file are printed as default instances. Any exception, whether from a missing file, bad JSON or
 * failed validation, ends in its message on standard error and exit code 1.
 */
using Microsoft.Extensions.Configuration;
using Shared.AppSettings;
using Shared.Extensions;
using System.Text.Json;

// Reads appsettings.json beside the program, or the JSON file given as the one argument.
try
{
    // An argument is made absolute because a relative path given to AddJsonFile is resolved
    // against the builder's base folder, not the current directory.
    string path = args.Length > 0 ? Path.GetFullPath(args[0]) : "appsettings.json";
    IConfiguration configuration = new ConfigurationBuilder().AddJsonFile(path).Build();

    AuthOptions auth = configuration.GetValidatedOptions<AuthOptions>(AuthOptions.ConfigSectionPath);
    JwtOptions jwt = configuration.GetValidatedOptions<JwtOptions>(JwtOptions.ConfigSectionPath);

    Print(auth);
    Print(jwt);
    // Get returns null when the section is absent, so the defaults are printed instead.
    Print(configuration.GetSection(FileStorageSettings.ConfigSectionPath).Get<FileStorageSettings>() ?? new FileStorageSettings());
    Print(configuration.GetSection(InviteSettings.ConfigSectionPath).Get<InviteSettings>() ?? new InviteSettings());
    Print(configuration.GetSection(SupportSettings.ConfigSectionPath).Get<SupportSettings>() ?? new SupportSettings());
    Print(configuration.GetSection(BucketSettings.Section).Get<BucketSettings>() ?? new BucketSettings());
    return 0;
}
catch (Exception exception)
{
    // A ValidationException's message lists every bad property.
    Console.Error.WriteLine(exception.Message);
    return 1;
}

static void Print(object settings) =>
    Console.WriteLine($"{settings.GetType().Name}: {JsonSerializer.Serialize(settings)}");
