using System.Collections;
using UnityEngine;
namespace FireFangFighter
{
    /// <summary>
    /// 大子弹发射前的弹道提示线
    /// </summary>
    public class BulletTrajectory : MonoBehaviour
    {
        /// <summary>
        /// 提示显示时间
        /// </summary>
        public float showTime = 1;
        /// <summary>
        /// Shows the warning line for showTime seconds, then hides it; the bosses fire when it ends.
        /// </summary>
        public IEnumerator ShowTrajectory()
        {
            gameObject.SetActive(true);
            yield return new WaitForSeconds(showTime);
            gameObject.SetActive(false);
        }
    }
}
