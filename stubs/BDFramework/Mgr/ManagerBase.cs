// Stand-in for BDFramework's Mgr.ManagerBase (framework not available here): one lazily made singleton per manager type.
namespace BDFramework.Mgr
{
    public abstract class ManagerBase<T, V> where T : ManagerBase<T, V>, new() where V : System.Attribute
    {
        private static T inst;

        public static T Inst
        {
            get
            {
                if (inst == null)
                {
                    inst = new T();
                }
                return inst;
            }
        }

        // Lets the manager let go of outside hooks before it is forgotten.
        internal virtual void OnReset()
        {
        }

        internal static void ResetInst()
        {
            if (inst != null)
            {
                inst.OnReset();
                inst = null;
            }
        }
    }
}
