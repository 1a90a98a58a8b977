// Stand-in for the ET framework's model-side entities (ETModel.Component, Entity, Game): the hotfix-side Component
// and Entity under their model names (one component per type, each with a scene GameObject named after its type).
namespace ETModel
{
    public class Component : ETHotfix.Component
    {
    }

    public class Entity : ETHotfix.Entity
    {
    }

    public static class Game
    {
        private static Entity scene;

        public static Entity Scene
        {
            get { return scene ??= new Entity(); }
        }

        /// <summary>
        /// Called by ETHotfix.Game.Close.
        /// </summary>
        internal static void Close()
        {
            scene?.Dispose();
            scene = null;
        }
    }
}
