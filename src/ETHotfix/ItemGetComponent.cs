using System.Collections.Generic;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    [ObjectSystem]
    public class ItemGetComponentSystem : AwakeSystem<ItemGetComponent>
    {
        public override void Awake(ItemGetComponent self)
        {
            self.Awake();
        }
    }

    /// <summary>
    /// Shows what the player has just got (drops, rewards) as a text on top of the windows.
    /// </summary>
    public class ItemGetComponent : Component
    {
        public static ItemGetComponent Instance;

        /// <summary>
        /// Seconds of game time the text stays on screen.
        /// </summary>
        private const float ShowTime = 2f;

        public void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// One item got: a drop by chance (isPercentDrop), a drop for the kill (isKillDrop) or a plain reward.
        /// </summary>
        public void ShowItemGet(int itemId, int num, bool isPercentDrop = false, bool isKillDrop = false)
        {
            string from = isPercentDrop ? "幸运掉落 " : isKillDrop ? "击杀掉落 " : "";
            Show(new List<string>() { from + ItemText(itemId, num) });
        }

        /// <summary>
        /// A reward of gold, red diamonds, liveness and items. The callers always pass false for the last flag.
        /// </summary>
        public void ShowItemGet(int gold, long redDiamond, int liveness, RepeatedField<ItemInfo> items, bool flag)
        {
            var lines = new List<string>();
            if (gold > 0)
            {
                lines.Add(ItemText(1, gold));
            }
            if (redDiamond > 0)
            {
                lines.Add(ItemText(2, redDiamond));
            }
            if (liveness > 0)
            {
                lines.Add(ItemText(5, liveness));
            }
            if (items != null)
            {
                foreach (var item in items)
                {
                    lines.Add(ItemText((int)item.ItemId, item.Num));
                }
            }
            Show(lines);
        }

        private void Show(List<string> lines)
        {
            if (lines.Count == 0)
            {
                return;
            }
            FlyingComponent.ShowText("ItemGet", "获得 " + string.Join("，", lines), ShowTime);
        }

        /// <summary>
        /// "金币x100"; an item the bag has no name for is shown by its id.
        /// </summary>
        private static string ItemText(int itemId, long num)
        {
            string name = BagComponent.Instance != null ? BagComponent.Instance.GetItemName(itemId) : "";
            if (name == "")
            {
                name = "道具" + itemId;
            }
            return name + "x" + num;
        }
    }
}
