namespace FireFangFighter
{
    /// <summary>
    /// A类敌机子弹  直线下落：角度为0的小弹幕
    /// </summary>
    public class enemyBulletMove1 : enemyBulletMove4
    {
        /// <summary>
        /// Falls straight down at its own speed; difficulty does not change it.
        /// </summary>
        public void Init()
        {
            Init(0);
        }
    }
}
