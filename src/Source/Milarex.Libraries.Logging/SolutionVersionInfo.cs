/// <summary>
/// Internal const strings, visible only within this assembly and usable as compile-time constants.
/// </summary>
internal static class SolutionVersionInfo
{
    /// <summary>
    ///     The name of the company which produces the product
    /// </summary>
    public const string CompanyName = "Milarex";

    /// <summary>
    ///     Name of the product
    /// </summary>
    public const string ProductName = "Milarex Workbench";
}
