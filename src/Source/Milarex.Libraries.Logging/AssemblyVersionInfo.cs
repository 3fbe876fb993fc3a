/// <summary>
/// All members are const strings, so they can be used wherever a compile-time constant is required,
/// such as attribute arguments.
/// </summary>
internal static class AssemblyVersionInfo
{
    /// <summary>
    ///     The version of this release of this solution.
    /// </summary>
    public const string Version = "5.1.0.1772";

    /// <summary>
    ///     The label of this release of this solution.
    /// </summary>
    public const string VersionLabel = "2021.1";

    /// <summary>
    ///     The current year, used for versions branched from mainline.
    /// </summary>
    public const string CurrentYear = "2021";

    /// <summary>
    ///     The date this release of this solution is being prepared for.
    /// </summary>
    public const string ReleaseDate = "2021-04-12";
}
