// Stand-in for the SuperScrollView plug-in: a list that builds every row through the caller's callback (no scrolling, no viewport culling).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListViewInitParam
    {
    }

    public class LoopListViewItem2 : MonoBehaviour
    {
        internal string prefabName;

        public object UserObjectData { get; set; }
    }

    /// <summary>
    /// Rows are clones of a template child of the content ("Viewport/Content", else the list itself) named as in
    /// NewListViewItem; the template is hidden. Rows are reused on every rebuild, as the real list recycles them.
    /// A shown row is named "{template}_{index}" (e.g. "ItemPrefab_0") so a path can pick one row.
    /// </summary>
    public class LoopListView2 : MonoBehaviour
    {
        private Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex;
        private int itemCount;
        private List<LoopListViewItem2> shown;
        private List<LoopListViewItem2> pool;
        private Dictionary<string, GameObject> templates;

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex,
            LoopListViewInitParam initParam = null)
        {
            this.onGetItemByIndex = onGetItemByIndex;
            shown = new List<LoopListViewItem2>();
            pool = new List<LoopListViewItem2>();
            templates = new Dictionary<string, GameObject>();
            SetListItemCount(itemTotalCount);
        }

        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            this.itemCount = itemCount;
            RefreshAllShownItem();
        }

        /// <summary>Asks the callback again for every index until the count or a null row.</summary>
        public void RefreshAllShownItem()
        {
            if (onGetItemByIndex == null)
            {
                return;
            }
            foreach (LoopListViewItem2 old in shown)
            {
                if (old != null)
                {
                    old.gameObject.SetActive(false);
                    pool.Add(old);
                }
            }
            shown.Clear();
            for (int i = 0; i < itemCount; i++)
            {
                LoopListViewItem2 item = onGetItemByIndex(this, i);
                if (item == null)
                {
                    break;
                }
                item.gameObject.name = item.prefabName + "_" + i;
                shown.Add(item);
            }
        }

        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            int k = pool.FindIndex(p => p != null && p.prefabName == itemPrefabName);
            if (k >= 0)
            {
                LoopListViewItem2 reused = pool[k];
                pool.RemoveAt(k);
                reused.gameObject.SetActive(true);
                return reused;
            }
            Transform content = transform.Find("Viewport/Content") ?? transform;
            if (!templates.TryGetValue(itemPrefabName, out GameObject template))
            {
                Transform found = content.Find(itemPrefabName) ?? transform.Find(itemPrefabName);
                template = found != null ? found.gameObject : new GameObject(itemPrefabName);
                template.SetActive(false);
                templates.Add(itemPrefabName, template);
            }
            GameObject clone = UnityEngine.Object.Instantiate(template, content);
            clone.SetActive(true);
            LoopListViewItem2 item = clone.GetComponent<LoopListViewItem2>() ?? clone.AddComponent<LoopListViewItem2>();
            item.prefabName = itemPrefabName;
            return item;
        }
    }
}
