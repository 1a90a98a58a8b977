namespace BDFramework.UI
{
    /// <summary>
    /// Window ids. UIManager finds a window by the id in its [UI]/[UIAttribute] tag. Every id is distinct.
    /// </summary>
    public enum WinEnum
    {
        Win_LobbyMenu = 4,
        Win_Exchange = 9,
        Win_Popout = 12,
        Win_Email = 14,
        Win_Game = 33,
        Win_PlaneIn = 38,
        Win_FanLi = 50,
        Win_SpaceWar = 51,
        Win_LeiChong = 52,
        Win_LuckyChou = 56,

        // windows tagged with their WinEnum member
        Win_Main = 60,
        Win_Map,
        Win_MoreGame,
        Win_RichGame,
        Win_Skin,
        Win_Skin1001,
        Win_Store_New,
        Win_Task,
        DianShiChengJin,

        // windows the code opens that are not in this layer
        Win_BlindBox = 80,
        Win_BuyItem,
        Win_DayLimitGift,
        Win_DiscountStore,
        Win_FirstCharge,
        Win_FuLi,
        Win_Help,
        Win_HelpRaider,
        Win_JuBaoPen,
        Win_NewUserActivity,
        Win_Notice,
        Win_PaoBeiLevelUp,
        Win_Pay,
        Win_RealName,
        Win_RedPocketEx,
        Win_Relief,
        Win_Setting,
        Win_Shop,
        Win_SpecialGet,
        Win_Treasure,
        Win_YaoQianShu,
        Win_YiYuanLiBao,
    }
}
