using System.Collections.Generic;

namespace ETHotfix
{
    /// <summary>
    /// State of the map being played: its id and the cannon multiples the server sent.
    /// </summary>
    public static class MapHelper
    {
        /// <summary>
        /// Id of the map chosen in the lobby (2 is the red-packet map).
        /// </summary>
        public static int CurrentMapId { get; set; }

        /// <summary>
        /// Every cannon multiple in the order the server sent them (Actor_GetCannonMultipleInfo). The
        /// windows change IsEquip/IsUnLock in place when an equip or unlock reply arrives.
        /// </summary>
        public static List<CannonMultipleInfo> CannonMultipleInfos = new List<CannonMultipleInfo>();

        /// <summary>
        /// The equipped multiple, or null before the server has sent any.
        /// </summary>
        public static CannonMultipleInfo GetEquipedCannonMultipleInfo()
        {
            foreach (var info in CannonMultipleInfos)
            {
                if (info.IsEquip)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// The unlocked multiple with the highest level, or null when none is unlocked.
        /// </summary>
        public static CannonMultipleInfo CannonMultipleMaxUnloCkInfo()
        {
            CannonMultipleInfo max = null;
            foreach (var info in CannonMultipleInfos)
            {
                if (info.IsUnLock && (max == null || info.Level > max.Level))
                {
                    max = info;
                }
            }
            return max;
        }

        /// <summary>
        /// Players in the battle: this player, and the other one while its plane is on the map.
        /// </summary>
        public static int GetInBattleCount()
        {
            var player = Game.Scene?.GetComponent<PlayerComponent>();
            if (player != null && player.PlayerObj2 != null && player.PlayerObj2.activeSelf)
            {
                return 2;
            }
            return 1;
        }
    }
}
