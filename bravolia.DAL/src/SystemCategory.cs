namespace bravolia.DAL
{
    /// <summary>
    /// 分类表 SystemCategory 的数据访问（UserBackCommon 只创建它）
    /// </summary>
    public class SystemCategory
    {
    }
}
