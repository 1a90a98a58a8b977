namespace ETHotfix
{
    using System.IO;
    using LitJson;

    /// <summary>
    /// 启动配置: the game server's address and the charge catalogue's addresses, read from
    /// settings.json beside the program at start.
    /// </summary>
    public class GameSettings
    {
        public static GameSettings Instance;

        public string ServerHost = "127.0.0.1";
        public int ServerPort = 10002;
        public string ListAddress = "";
        public string OrderAddress = "";

        public static GameSettings Load(string path)
        {
            return JsonMapper.ToObject<GameSettings>(File.ReadAllText(path));
        }
    }
}
