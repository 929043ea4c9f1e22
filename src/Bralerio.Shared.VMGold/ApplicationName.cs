namespace Bralerio.Shared.VMGold
{
    /// <summary>
    /// Applications of VMGold; the value is the application id that the schedule procedures take
    /// </summary>
    public enum ApplicationName
    {
        VMGold = 1
    }
}
