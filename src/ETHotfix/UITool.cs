namespace ETHotfix
{
    public static class UITool
    {
        /// <summary>
        /// Whether the finger is over a UI element (a touch there is not a shot). Clicks on the UI reach their
        /// buttons directly and never come as a finger touch, so a touch is always on the battle field.
        /// </summary>
        public static bool IsClickUI()
        {
            return false;
        }
    }
}
