// Stand-in for the ERP server behind Torvoza.Fgs.Agent: it runs in-process over a small DataSet XML file,
// the one that the environment variable FGS_DATA names, else FgsData.xml beside the program.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Torvoza.Fgs.Agent
{
    internal static class FgsData
    {
        private static readonly string[] GoodsKey = { "Goods_No", "ColorID", "Long", "Size" };

        internal static DataSet Load()
        {
            var data = new DataSet("FgsData");
            // Typed before reading, so that quantities sum and line IDs sort as numbers.
            foreach (string table in new[] { "PurchaseGoods", "PureceiptGoods", "Stock", "CustomerStock" })
                data.Tables.Add(table).Columns.Add("Quantity", typeof(int)).ColumnMapping = MappingType.Attribute;
            data.Tables["PureceiptGoods"].Columns.Add("PureceiptGoodsID", typeof(int)).ColumnMapping = MappingType.Attribute;
            string path = Environment.GetEnvironmentVariable("FGS_DATA");
            data.ReadXml(string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FgsData.xml") : path, XmlReadMode.InferSchema);
            return data;
        }

        /// <summary>
        /// Whether the row meets every condition (ID field, ConditionType 1 equal, 2 not before,
        /// 3 not after, DATA value); numbers and dates compare as such, other values as text.
        /// </summary>
        internal static bool Meets(DataRow row, DataTable conditions)
        {
            foreach (DataRow condition in conditions.Rows)
            {
                int order = Compare(Convert.ToString(row[(string)condition["ID"]]), (string)condition["DATA"]);
                switch ((int)condition["ConditionType"])
                {
                    case 1: if (order != 0) return false; break;
                    case 2: if (order < 0) return false; break;
                    case 3: if (order > 0) return false; break;
                    default: throw new NotSupportedException("ConditionType " + condition["ConditionType"]);
                }
            }
            return true;
        }

        private static int Compare(string value, string data)
        {
            CultureInfo invariant = CultureInfo.InvariantCulture;
            if (decimal.TryParse(value, NumberStyles.Number, invariant, out decimal number) && decimal.TryParse(data, NumberStyles.Number, invariant, out decimal otherNumber))
                return number.CompareTo(otherNumber);
            if (DateTime.TryParse(value, invariant, DateTimeStyles.None, out DateTime date) && DateTime.TryParse(data, invariant, DateTimeStyles.None, out DateTime otherDate))
                return date.CompareTo(otherDate);
            return string.CompareOrdinal(value, data);
        }

        private static object Lookup(DataTable table, string keyField, object key, string field)
        {
            DataRow row = table.Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToString(r[keyField]) == Convert.ToString(key));
            return row == null ? DBNull.Value : row[field];
        }

        private static bool SameGoods(DataRow row, DataRow other)
        {
            return GoodsKey.All(field => Convert.ToString(row[field]) == Convert.ToString(other[field]));
        }

        /// <summary>
        /// The customer's own barcode for the line's goods/colour/length/size where it has one, else the house
        /// barcode (the one with no Customer_ID).
        /// </summary>
        private static object Barcode(DataSet data, DataRow line, string customerId)
        {
            DataRow[] barcodes = data.Tables["Barcode"].Rows.Cast<DataRow>().Where(barcode => SameGoods(barcode, line)).ToArray();
            DataRow own = string.IsNullOrEmpty(customerId) ? null : barcodes.FirstOrDefault(barcode => Convert.ToString(barcode["Customer_ID"]) == customerId);
            DataRow chosen = own ?? barcodes.FirstOrDefault(barcode => Convert.ToString(barcode["Customer_ID"]) == "");
            return chosen == null ? DBNull.Value : chosen["Barcode"];
        }

        /// <summary>
        /// A row per line, in goods order, with the columns that outItem lists (field, caption) in its order.
        /// </summary>
        internal static DataSet BarcodeDetail(DataSet data, DataTable lines, DataTable outItem, string customerId)
        {
            var detail = new DataTable("Detail");
            foreach (DataRow item in outItem.Rows)
            {
                string field = (string)item[0];
                Type type = lines.Columns.Contains(field) ? lines.Columns[field].DataType : typeof(string);
                detail.Columns.Add(field, type).Caption = (string)item[1];
            }
            foreach (DataRowView view in new DataView(lines, "", string.Join(",", GoodsKey), DataViewRowState.CurrentRows))
            {
                DataRow line = view.Row;
                DataRow row = detail.NewRow();
                foreach (DataColumn column in detail.Columns)
                {
                    switch (column.ColumnName)
                    {
                        case "Barcode": row[column] = Barcode(data, line, customerId); break;
                        case "Goods_Name": row[column] = Lookup(data.Tables["Goods"], "Goods_No", line["Goods_No"], "Goods_Name"); break;
                        case "Color": row[column] = Lookup(data.Tables["Color"], "ColorID", line["ColorID"], "Color"); break;
                        default: row[column] = line[column.ColumnName]; break;
                    }
                }
                detail.Rows.Add(row);
            }
            var result = new DataSet();
            result.Tables.Add(detail);
            return result;
        }

        /// <summary>
        /// The barcode detail of every line (table bill + "Goods") of the bills in the table named bill,
        /// joined on that table's first column.
        /// </summary>
        internal static DataSet BillBarcodeDetail(DataSet bills, string bill, string customerId)
        {
            DataSet data = Load();
            DataTable chosen = bills.Tables[bill];
            string key = chosen.Columns[0].ColumnName;
            HashSet<string> ids = new HashSet<string>(chosen.Rows.Cast<DataRow>().Select(row => Convert.ToString(row[key])));
            DataTable lines = data.Tables[bill + "Goods"];
            DataTable picked = lines.Clone();
            foreach (DataRow line in lines.Rows)
                if (ids.Contains(Convert.ToString(line[key]))) picked.ImportRow(line);
            return BarcodeDetail(data, picked, bills.Tables["OutItem"], customerId);
        }

        /// <summary>
        /// The stock of the picked goods in the picked places (field placeField of the first table of
        /// places), summed per goods/colour/length/size; an empty DataSet picks all.
        /// </summary>
        internal static DataSet SumStock(string table, string placeField, DataSet goods, DataSet places)
        {
            DataSet data = Load();
            IEnumerable<DataRow> rows = data.Tables[table].Rows.Cast<DataRow>()
                .Where(row => Picked(goods, "Goods_No", row) && Picked(places, placeField, row));
            var stock = new DataTable(table);
            foreach (string column in new[] { "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "Size" })
                stock.Columns.Add(column);
            stock.Columns.Add("Quantity", typeof(int));
            foreach (IGrouping<string, DataRow> group in rows.GroupBy(row => string.Join("\u0001", GoodsKey.Select(field => row[field]))))
            {
                DataRow first = group.First();
                stock.Rows.Add(first["Goods_No"], Lookup(data.Tables["Goods"], "Goods_No", first["Goods_No"], "Goods_Name"),
                    first["ColorID"], Lookup(data.Tables["Color"], "ColorID", first["ColorID"], "Color"),
                    first["Long"], first["Size"], group.Sum(row => (int)row["Quantity"]));
            }
            var result = new DataSet();
            result.Tables.Add(new DataView(stock, "", string.Join(",", GoodsKey), DataViewRowState.CurrentRows).ToTable(table));
            return result;
        }

        private static bool Picked(DataSet picked, string field, DataRow row)
        {
            return picked.Tables.Count == 0
                || picked.Tables[0].Rows.Cast<DataRow>().Any(p => Convert.ToString(p[field]) == Convert.ToString(row[field]));
        }
    }

    public static class Purchase
    {
        public static DataSet ExportBarcodeDetail(DataSet bills, string customerId)
        {
            return FgsData.BillBarcodeDetail(bills, "Purchase", customerId);
        }
    }

    public static class WarePuReceipt
    {
        public static DataSet ExportBarcodeDetail(DataSet bills, string customerId)
        {
            return FgsData.BillBarcodeDetail(bills, "Pureceipt", customerId);
        }
    }

    /// <summary>
    /// Stock queries and detail; the stand-in has no user rights, so userId is not read.
    /// </summary>
    public static class Stock
    {
        public static DataSet GetWarehouseStockForBarcodeExport(string userId, DataSet goods, DataSet warehouses, string customerId)
        {
            return FgsData.SumStock("Stock", "Warehouse_No", goods, warehouses);
        }

        public static DataSet GetCustomerStockForBarcodeExport(string userId, DataSet goods, DataSet customers, string customerId)
        {
            return FgsData.SumStock("CustomerStock", "Customer_ID", goods, customers);
        }

        public static DataSet ExportStockBarcodeDetail(DataSet stock, string userId, string customerId)
        {
            return FgsData.BarcodeDetail(FgsData.Load(), stock.Tables["Stock"], stock.Tables["OutItem"], customerId);
        }
    }

    public static class Generic
    {
        /// <summary>
        /// The rows of the table that the SQL where fragment (" AND field = 'value' ...") selects, with the
        /// listed fields.
        /// </summary>
        public static DataSet GetTableData(string table, string fields, string where)
        {
            string filter = Regex.Replace(where, @"^\s*AND\s+", "", RegexOptions.IgnoreCase);
            string[] columns = fields.Split(',').Select(field => field.Trim()).ToArray();
            var result = new DataSet();
            result.Tables.Add(new DataView(FgsData.Load().Tables[table], filter, "", DataViewRowState.CurrentRows).ToTable(table, false, columns));
            return result;
        }
    }
}
