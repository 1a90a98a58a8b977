namespace BDFramework.UI
{
    /// <summary>
    /// UI message ids. UIManager.SendMessage calls the window method whose [UIMessage] number equals the id,
    /// so the ids of the messages handled in this layer keep their handler's number.
    /// </summary>
    public enum WinMsg
    {
        ExchangeMessage = 6,        // Window_Popout
        ItemInfoMessage = 10,       // Window_Popout
        CunQianBoxMessage = 12,     // Window_Popout
        OffLineMessage = 14,        // Window_Popout
        CustomMessage = 20,         // Window_Popout
        GameBossHelp = 23,          // Window_Popout
        ExchangeFirstRedPacket = 24,// Window_Exchange
        QuickExchangeGold = 29,     // Window_Popout
        SpecialPlaneIn = 30,        // Window_PlaneIn
        OnCloseDayLimitGift = 31,   // Window_Popout
        CloseRichGame = 32,         // Window_Popout
        CustomQuestionMsg = 38,     // Window_Popout

        // handled by windows that are not in this layer
        FreezeCard = 50,
        FrenzyCard,
        LockCard,
        QiSheCard,
        ShowFuLi,
        ShowPayInfo,
        ReliefGold,
        SpecialGet,
        Treasure,
        JuBaoPen,
        YaoQianShu,
    }
}
