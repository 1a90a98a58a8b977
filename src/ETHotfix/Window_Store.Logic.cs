/*
 * Store window registered under Win_Store_New; its Init runs only the base AWindow setup and adds
 * no handlers.
 */
using BDFramework;
using BDFramework.BottomBar;
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    [UIAttribute(WinEnum.Win_Store_New, "Windows/UFlux/Store/Window_Win_Store")]   
    public partial class Window_Store: AWindow
    {
        public Window_Store(string path) : base(path)
        {
        }
        public override void Init()
        {
            base.Init();
        }
    }
}
