namespace WinRecorderStore
{
    /// <summary>
    /// Kind of a tree node. System comes first: the four root nodes never set it, and their
    /// Description is their Text.
    /// </summary>
    public enum TTreViewItemType
    {
        System,
        StandAlone,
        Truck,
        Network
    }
}
