/// <summary>
/// Process exit codes returned by the installer for each failure kind.
/// </summary>
static class ErrorCodes
{
    public const int WrongUsage = 1;
    public const int InvalidArgs = 2;
    public const int InputFileNotFound = 3;

    public const int UnknownUninstallationFailure = 100;
}
