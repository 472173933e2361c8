using System.Collections.Generic;
using System.Data;

namespace bravolia.DAL
{
    /// <summary>
    /// 分页列表：GetTableName 给出一条以 where 条件结尾的查询，whereAnd 以 and 接在其后
    /// </summary>
    public class DataList
    {
        public delegate string GetTableName(string field);

        public static DataTable GetDataPageList(GetTableName getTableName, Dictionary<int, string> fieldOrder, string whereAnd, int pageIndex, int pageSize, string order, ref int recordCount, ref int pageCount, string field = "")
        {
            // whereAnd is joined with a single space, so it must begin with and. field goes to
            // getTableName unchanged.
            return ExecuteSql.PageList(getTableName(field) + " " + whereAnd, order, pageIndex, pageSize, ref recordCount, ref pageCount);
        }
    }
}
