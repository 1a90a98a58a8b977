namespace ETHotfix
{
    /// <summary>
    /// Calls the charge component's own Awake when the component is created, like every other component.
    /// </summary>
    [ObjectSystem]
    public class ChargeComponentSystem : AwakeSystem<ChargeComponent>
    {
        public override void Awake(ChargeComponent self)
        {
            self.Awake();
        }
    }
}
