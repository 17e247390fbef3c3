// Stand-in for the maker's Torvoza.Eip.Controls: the condition picker, its selection dialog and the
// customer query over the server stand-in's Customer table.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip.Controls
{
    /// <summary>
    /// The query "customer" over the Customer table, keyed by Customer_ID.
    /// </summary>
    public class QueryCustomer
    {
        internal string QueryName => "customer";
        internal string KeyField => "Customer_ID";

        internal DataTable Query()
        {
            return Generic.GetTableData("Customer", "Customer_ID,Customer_Na", "").Tables[0];
        }
    }

    /// <summary>
    /// The selection dialog: the items with ticks, those whose keys the current text lists ticked.
    /// </summary>
    public class FormSelect : System.Windows.Forms.Form
    {
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public FormSelect()
        {
            var ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
            StartPosition = FormStartPosition.CenterParent;
        }

        public QueryCustomer QueryControl { get; set; }
        public bool IsMultiSelect { get; set; }

        internal static string[] Keys(string text)
        {
            return text.Split(',').Select(key => key.Trim()).Where(key => key != "").ToArray();
        }

        /// <summary>
        /// The ticked keys, comma-separated (only the first one unless IsMultiSelect), or null when cancelled.
        /// </summary>
        internal string Pick(IWin32Window owner, DataTable items, string keyField, string text)
        {
            string[] keys = Keys(text);
            list.Items.Clear();
            foreach (DataRow row in items.Rows)
                list.Items.Add(string.Join(" ", row.ItemArray), keys.Contains(Convert.ToString(row[keyField])));
            if (ShowDialog(owner) != DialogResult.OK) return null;
            string[] picked = list.CheckedIndices.Cast<int>().Select(index => Convert.ToString(items.Rows[index][keyField])).ToArray();
            return string.Join(",", IsMultiSelect ? picked : picked.Take(1));
        }
    }

    /// <summary>
    /// Picks values of its FormSelect's query; the picked keys show as its Text.
    /// </summary>
    public class ButtonEditSelect : DevExpress.XtraEditors.ButtonEdit
    {
        public bool AllowShutOut { get; set; }
        public string Caption { get; set; }
        public FormSelect FormSelect { get; set; }
        public bool IsSingleSelect { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }

        protected override void OnButtonClick()
        {
            FormSelect.Text = Caption;
            string picked = FormSelect.Pick(this, FormSelect.QueryControl.Query(), FormSelect.QueryControl.KeyField, Text);
            if (picked != null) Text = picked;
        }

        /// <summary>
        /// The condition DataSet of the picked keys: one picked gives a row (key field in lower case,
        /// ConditionType 1, the key); several go in a table "__query__$field$" with the key field as column.
        /// </summary>
        public DataSet GetData()
        {
            DataSet data = BusinessCommon.GetFilterDataSet();
            string[] keys = FormSelect.Keys(Text);
            QueryCustomer query = FormSelect.QueryControl;
            string field = query.KeyField.ToLowerInvariant();
            if (keys.Length == 1)
            {
                data.Tables[0].Rows.Add(field, 1, keys[0]);
            }
            else if (keys.Length > 1)
            {
                DataTable values = data.Tables.Add("__" + query.QueryName + "__$" + field + "$");
                values.Columns.Add(query.KeyField);
                foreach (string key in keys) values.Rows.Add(key);
            }
            return data;
        }
    }
}
