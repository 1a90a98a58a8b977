namespace ETHotfix
{
    /// <summary>
    /// Ids of the battle cards in the bag (BagComponent.GetItemName names them).
    /// </summary>
    public static class ItemIdType
    {
        public const int FrenzyCard = 101;

        public const int FreezeCard = 102;

        public const int LockCard = 104;
    }
}
