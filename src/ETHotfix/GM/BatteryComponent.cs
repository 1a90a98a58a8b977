namespace ETHotfix.GM
{
    /// <summary>
    /// Battery (cannon) component; BatteryComponentSystem calls Awake when it is added.
    /// </summary>
    public class BatteryComponent : Component
    {
        public static BatteryComponent Instance;

        public void Awake()
        {
            Instance = this;
        }
    }
}
