/*
 * Forwards the framework's Awake for BatteryComponent to the component's own Awake method.
 */
using ETModel;
using ETHotfix.GM;

namespace ETHotfix
{
    [ObjectSystem]
    public class BatteryComponentSystem : AwakeSystem<BatteryComponent>
    {
        public override void Awake(BatteryComponent self)
        {
            self.Awake();
        }
    }
}
