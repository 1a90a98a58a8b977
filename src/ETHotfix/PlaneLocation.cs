namespace ETHotfix
{
    /// <summary>
    /// One point of a plane's route: position and facing angle (read from the route table with LitJson).
    /// </summary>
    public class PlaneLocation
    {
        public float x;
        public float y;
        public float angle;
    }
}
