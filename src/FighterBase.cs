/*
 * Shared base for enemy craft: holds the item prefabs an enemy can drop and builds CurItemList,
 * the table the small enemies pick drops from with equal weight per entry.
 */
using System.Collections.Generic;
using UnityEngine;
namespace FireFangFighter
{
    public class FighterBase : MonoBehaviour
    {
        /// <summary>
        /// 攻击力
        /// </summary>
        public float ATK = 1;
        /// <summary>
        /// 子弹道具
        /// </summary>
        public GameObject[] BulletItems;
        /// <summary>
        /// 保护道具
        /// </summary>
        public GameObject protectItem;
        /// <summary>
        /// 生命道具
        /// </summary>
        public GameObject LifeItem;
        /// <summary>
        /// 炸弹道具
        /// </summary>
        public GameObject BoomItem;
        /// <summary>
        /// 当前最大掉落数组
        /// </summary>
        public List<GameObject> CurItemList = new List<GameObject>();
        /// <summary>
        /// Appends every BulletItems entry, then protectItem, LifeItem and BoomItem. With 3 bullet
        /// items the list holds 6 entries, so a bullet item is picked 3 times in 6. Calling it
        /// again appends duplicates.
        /// </summary>
        public void CurItemListAdd()
        {
            for (int i = 0; i < BulletItems.Length; i++)
            {
                CurItemList.Add(BulletItems[i]);
            }
            CurItemList.Add(protectItem);
            CurItemList.Add(LifeItem);
            CurItemList.Add(BoomItem);
        }
    }
}
