/*
 * Lists extra games gated by the user's VIP value. Open shows Game1 from VIP 3 and Game2 from VIP
 * 5, and closes the window below 3. The start buttons check the same thresholds again before
 * opening Win_RichGame or Win_SpaceWar.
 */
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using WelrovoBMSystem.GameData;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    [UIAttribute((int) WinEnum.Win_MoreGame, "Windows/UFlux/MoreGame/Window_MoreGame")]
    public class Window_MoreGame : AWindow
    {
        #region 组件
        [TransformPath("BtnClose")]
        private Button BtnClose;
        [TransformPath("ScrollView/Viewport/Content/Game1")]
        private Transform Game1Trans;
        [TransformPath("ScrollView/Viewport/Content/Game2")]
        private Transform Game2Trans;

        #endregion

        #region 面板
        public Window_MoreGame(string path) : base(path)
        {
        }
        public override void Init()
        {
            base.Init();
            BtnClose.onClick.AddListener(() =>
            {
                Close();
            });
            Game1Trans.Find("BtnGameStart").GetComponent<Button>().onClick.AddListener(() =>
            {
                // Below VIP 3 the click does nothing, without a tip.
                if (UserComponent.Instance.User.VIP<3)
                {
                    return;
                }
                ManagerBase<UIManager,UIAttribute>.Inst.ShowWindow(WinEnum.Win_RichGame,true);
                // Game1 closes this window after opening its game, while Game2 leaves it open.
                Close();
            });
            Game2Trans.Find("BtnGameStart").GetComponent<Button>().onClick.AddListener(() =>
            {
                if (UserComponent.Instance.User.VIP<5)
                {
                    return;
                }
                ManagerBase<UIManager,UIAttribute>.Inst.ShowWindow(WinEnum.Win_SpaceWar,true);
            });
        }
        public override void Open()
        {
            base.Open();
            // Both entries are hidden first so visibility from an earlier opening does not carry
            // over. Example: VIP 4 shows only Game1, and VIP 2 closes the window.
            Game1Trans.gameObject.SetActive(false);
            Game2Trans.gameObject.SetActive(false);
            if (UserComponent.Instance.User.VIP<3)
            {
                Close();
                return;                
            }
            Game1Trans.gameObject.SetActive(true);
            if (UserComponent.Instance.User.VIP>=5)
            {
                Game2Trans.gameObject.SetActive(true);                
            }
        }
        #endregion
    }
}
