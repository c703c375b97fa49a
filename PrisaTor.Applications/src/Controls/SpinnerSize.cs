namespace PrisaTor.Applications.Controls
{
    /// <summary>
    /// Size of the busy spinner; picks its template by resource key.
    /// </summary>
    public enum SpinnerSize
    {
        XSmall,
        Small,
        Medium,
        Large
    }
}
