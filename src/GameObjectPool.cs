using System.Collections.Generic;
using UnityEngine;
namespace FireFangFighter
{
    /// <summary>
    /// 对象池：按预制体保存造过的对象，未激活的即可复用
    /// </summary>
    public class GameObjectPool
    {
        private Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
        /// <summary>
        /// An inactive object made earlier from prefab, else a new one; either way active.
        /// </summary>
        public GameObject GameObjectPoolGetInfo(GameObject prefab)
        {
            if (!pools.TryGetValue(prefab, out List<GameObject> made))
            {
                made = new List<GameObject>();
                pools.Add(prefab, made);
            }
            GameObject obj = made.Find(g => !g.activeSelf);
            if (obj == null)
            {
                obj = GameObject.Instantiate(prefab);
                made.Add(obj);
            }
            obj.SetActive(true);
            return obj;
        }
        /// <summary>
        /// Deactivates obj, which stays kept for the next GetInfo of its prefab; its parent is left as it is.
        /// </summary>
        public void GameObjectPoolSetInfo(GameObject obj)
        {
            obj.SetActive(false);
        }
    }
}
