// Stand-in helper for tests (BDFramework not available here): forgets every BDFramework singleton so a test starts anew.
namespace BDFramework
{
    using BDFramework.DataListener;
    using BDFramework.Mgr;
    using BDFramework.ScreenView;
    using BDFramework.Sql;
    using BDFramework.UFlux;

    public static class StubReset
    {
        public static void Reset()
        {
            ManagerBase<UIManager, UIAttribute>.ResetInst();
            ManagerBase<ScreenViewManager, ScreenViewAttribute>.ResetInst();
            DataListenerServer.Reset();
            SqliteHelper.DB = null;
        }
    }
}
