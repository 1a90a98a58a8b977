/*
 * Loads route paths from the bundled SQLite database into memory and serves them by id. On awake,
 * each PathJsonData row's Value is parsed as a JSON list of PathData points and stored under the
 * row's Id. Lookups afterwards are plain dictionary reads.
 */
namespace ETHotfix
{
    using System.Collections.Generic;
    using UnityEngine;
    using SQLite4Unity3d;
    using BDFramework.Sql;

    [ObjectSystem]
    public class DBComponentSystem : AwakeSystem<DBComponent>
    {
        public override void Awake(DBComponent self)
        {
            self.Awake();
        }
    }

    public class DBComponent : Component
    {
        public void Awake()
        {
            // Clearing first lets Awake run again without duplicate keys from the previous load.
            Paths.Clear();
            SqliteLoder.LoadOnRuntime(Application.streamingAssetsPath);

            foreach (PathJsonData pathJsonData in SqliteHelper.DB.GetTable<PathJsonData>())
            {
                int Id = pathJsonData.Id;
                List<PathData> pathDatas = JsonHelper.FromJson<List<PathData>>(pathJsonData.Value);
                Debug.Log("线路：" + Id + "长度:"+ pathDatas.Count);
                // A repeated Id is logged and skipped, so the first row read wins.
                if(Paths.ContainsKey(Id))
                {
                    Debug.LogError("Id 重复错误");
                    continue;
                }
                Paths.Add(Id, pathDatas);
            }
        }

        /// <summary>
        /// Logs and returns null for an unknown id, so callers must check the result.
        /// </summary>
        public List<PathData> GetPathDatasById(int Id)
        {
            if(Paths.TryGetValue(Id, out List<PathData> pathDatas))
            {
                return pathDatas;
            }
            else
            {
                Debug.LogError("线路"+ Id + "不存在");
                return null;
            }
        }

        private Dictionary<int, List<PathData>> Paths = new Dictionary<int, List<PathData>>();
    }

    public class PathJsonData
    {
        [PrimaryKey]
        public int Id { get; set; } = 1;

        public string Value { get; set; } = "xx";

    }

    public class PathData
    {
        public float x;
        public float y;
        public float angle;
    }

    public class PathInfo
    {
        public Vector3 Postion { get; set; }
        public Vector3 Rotation { get; set; }
    }
}
