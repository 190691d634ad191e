// ReSharper disable InconsistentNaming

internal class PelmeniaDashCommentServiceApplication_ProcessedByFody
{
    /// <summary>
    /// Internal version strings on a class with no other members.
    /// </summary>
    internal const string FodyVersion = "6.5.3.0";
    internal const string ConfigureAwait = "3.3.1.0";
}
