namespace cfg.common
{
    /// <summary>
    /// Item kinds by item id: 1 is gold, 2 is red diamond (the ids the bag and the mails use).
    /// </summary>
    public enum ItemType
    {
        Gold = 1,
        Diamond = 2,
    }
}
