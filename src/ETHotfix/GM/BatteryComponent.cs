namespace ETHotfix.GM
{
    /// <summary>
    /// Battery (cannon) component; nothing in this layer uses it but BatteryComponentSystem, which calls Awake
    /// when it is added.
    /// </summary>
    public class BatteryComponent : Component
    {
        public void Awake()
        {
        }
    }
}
