/*
 * Boss cannon shot that can only hit while its animation plays: attack enables the collider,
 * starts or retriggers the Animator, waits for the current state's length, then disables the
 * collider and detaches from the cannon.
 */
using System.Collections;
using UnityEngine;

namespace FireFangFighter
{
    /// <summary>
    /// B类敌机射击大子弹
    /// </summary>
    public class enemyBulletMove3 : BulletBase
    {

        public IEnumerator attack()
        {
            GetComponent<PolygonCollider2D>().enabled = true;
            if (GetComponent<Animator>().enabled == false)
            {
                GetComponent<Animator>().enabled = true;
            }
            else
            {
                GetComponent<Animator>().SetTrigger("playing");
            }
            yield return new WaitForSeconds(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
            GetComponent<PolygonCollider2D>().enabled = false;
            transform.parent = null;

        }
    }
}
