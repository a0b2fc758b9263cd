namespace WinRecorderStore
{
    /// <summary>
    /// Type of an event log row, stored as a byte: ApplicationPanel filters it with
    /// CBFilter.SelectedIndex - 1 over "All, Info, Warning, Error".
    /// </summary>
    public enum EEventlog
    {
        Info = 0,
        Warning = 1,
        Error = 2
    }
}
