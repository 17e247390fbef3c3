// Stand-in for the maker's helper libraries Torvoza.Common and Torvoza.Core, and for the plug-in interface of the ERP shell.
using System;
using System.Data;

namespace Torvoza.Common
{
    public static class BusinessCommon
    {
        /// <summary>
        /// An empty condition DataSet: one table of ID (field name), ConditionType (1 equal, 2 not before,
        /// 3 not after) and DATA (the value as text).
        /// </summary>
        public static DataSet GetFilterDataSet()
        {
            var data = new DataSet();
            DataTable conditions = data.Tables.Add("Filter");
            conditions.Columns.Add("ID");
            conditions.Columns.Add("ConditionType", typeof(int));
            conditions.Columns.Add("DATA");
            return data;
        }
    }

    public static class GenericCommon
    {
        public static DataSet GetDataTableDataSet(DataTable table)
        {
            var data = new DataSet();
            data.Tables.Add(table);
            return data;
        }
    }
}

namespace Torvoza.Core
{
    public static class ConvertService
    {
        public static string ConvertToString(object value)
        {
            return value == null || value is DBNull ? null : value.ToString();
        }
    }

    /// <summary>
    /// What the ERP shell keeps of the signed-in session; this stand-in has no sign-in, so UserID stays null.
    /// </summary>
    public static class GlobalObject
    {
        public static string UserID { get; set; }
    }
}

namespace PluginManager
{
    /// <summary>
    /// What the ERP shell hosts; the screens call none of its members.
    /// </summary>
    public interface IPlugin
    {
    }
}
