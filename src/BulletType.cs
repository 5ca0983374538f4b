namespace FireFangFighter
{
    /// <summary>
    /// 子弹类型
    /// </summary>
    public enum BulletType
    {
        /// <summary>
        /// 敌机子弹
        /// </summary>
        ENEMY,
        /// <summary>
        /// 主角子弹
        /// </summary>
        FIGHTER,
    }
}
