/*
 * Boots the hot-update layer. Start loads settings, registers this assembly with the event system,
 * adds scene components in dependency order, loads the windows and navigates to the login screen.
 * Update then drives the event system and the engine loop each frame, ticking what Start
 * installed.
 */
namespace ETHotfix
{
    using System;
    using System.IO;
    using BDFramework.UFlux;
    using BDFramework.UI;
    using BDFramework.ScreenView;
    using UnityEngine;

    /// <summary>
    /// 热更层入口: the player calls Start once, then Update every frame.
    /// </summary>
    public static class Init
    {
        public static void Start(GameSettings settings = null)
        {
            // An explicit settings object wins; otherwise settings.json is read from the
            // application base directory, so a missing file makes Start throw before any scene
            // component is added.
            GameSettings.Instance = settings ?? GameSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.json"));
            Game.EventSystem.Add(typeof(Init).Assembly);
            ETModel.Game.Scene.AddComponent<ETModel.SoundComponent>();
            ETModel.Game.Scene.AddComponent<ETModel.EffectComponent>();

            // 登录界面连接服务器
            Game.Scene.AddComponent<SessionComponent>();
            // Awake 依赖顺序: 数据监听 -> 用户 -> 界面辅助 -> 充值 -> 背包等 -> 战斗
            Game.Scene.AddComponent<DataListenerComponent>();
            Game.Scene.AddComponent<UserComponent>();
            Game.Scene.AddComponent<NoviceComponent>();
            Game.Scene.AddComponent<FlyingComponent>();
            Game.Scene.AddComponent<ItemGetComponent>();
            Game.Scene.AddComponent<GameBackgroundComponent>();
            Game.Scene.AddComponent<ChargeComponent>();
            // Sits after ChargeComponent and before BagComponent, following the Awake order stated
            // above.
            PackageConfigComponent.Instance.Init();
            Game.Scene.AddComponent<BagComponent>();
            Game.Scene.AddComponent<ExchangeComponent>();
            Game.Scene.AddComponent<SkinComponent>();
            Game.Scene.AddComponent<RedPacketComponent>();
            Game.Scene.AddComponent<WorldBossComponent>();
            Game.Scene.AddComponent<DBComponent>();
            Game.Scene.AddComponent<PlayerComponent>();
            // 自己的飞机随手指拖动 (player1 预制体上的脚本, 空白占位预制体没有它)
            Game.Scene.GetComponent<PlayerComponent>().PlayerObj.AddComponent<Lean.Touch.LeanDragTranslatePlane>();
            Game.Scene.AddComponent<FireComponent>();
            Game.Scene.AddComponent<LeanTouchComponent>();
            Game.Scene.AddComponent<PlaneComponent>();

            // 只加载游戏会打开的窗口 (Window_Main, Window_Map, Window_Store, Window_Message 无人打开)
            UIManager.Inst.LoadWindows(typeof(Init).Assembly, WinEnum.Win_LobbyMenu, WinEnum.Win_Game, WinEnum.Win_Popout, WinEnum.Win_Exchange,
                WinEnum.Win_Email, WinEnum.Win_Task, WinEnum.Win_Skin, WinEnum.Win_Skin1001, WinEnum.Win_FanLi, WinEnum.Win_LeiChong,
                WinEnum.DianShiChengJin, WinEnum.Win_LuckyChou, WinEnum.Win_PlaneIn, WinEnum.Win_SpaceWar, WinEnum.Win_RichGame, WinEnum.Win_MoreGame);
            // Screens are registered before navigation; BeginNavTo(Login) starts ScreenView_Login,
            // which uses the session and data listener components added above.
            ScreenViewManager.Inst.MainLayer.RegisterScreens(typeof(Init).Assembly);
            ScreenViewManager.Inst.MainLayer.BeginNavTo(global::Game.ScreenViewEnum.Login);
        }

        public static void Update(float deltaTime)
        {
            Game.EventSystem.Update();
            // Only EngineLoop receives deltaTime; the event system update takes no time argument.
            EngineLoop.Tick(deltaTime);
        }
    }
}
