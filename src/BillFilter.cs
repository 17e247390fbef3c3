/*
 * Builds the condition DataSet for a bill list from a date range and a supplier number. Each
 * subclass passes in the date field to filter on. GetFilter starts from the empty table of
 * BusinessCommon.GetFilterDataSet and adds one row (field, ConditionType code, value text) for
 * each filled box. Initialize resets every box to unfilled.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Common;

namespace Torvoza.Eip
{
    /// <summary>
    /// The conditions of a bill list: a date range over the bill's date field and the supplier number.
    /// A box left empty adds no condition, so with none filled in every bill is listed.
    /// </summary>
    public class BillFilter : XtraUserControl
    {
        // ConditionType codes of the condition DataSet.
        private const int EqualTo = 1, NotBefore = 2, NotAfter = 3;

        /// <summary>
        /// The bill field that both date bounds are compared against.
        /// </summary>
        private readonly string dateField;
        /// <summary>
        /// ShowCheckBox lets a bound be switched off: an unticked picker adds no condition.
        /// </summary>
        internal readonly DateTimePicker dtpFrom = new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Location = new Point(70, 30), Width = 130 };
        internal readonly DateTimePicker dtpTo = new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Location = new Point(240, 30), Width = 130 };
        internal readonly TextBox txtSupplyNo = new TextBox { Location = new Point(480, 30), Width = 120 };

        protected BillFilter(string dateField)
        {
            this.dateField = dateField;
            var group = new GroupControl { Text = "查询条件", Dock = DockStyle.Fill };
            group.Controls.AddRange(new Control[]
                {
                    new LabelControl { Text = "日期:", Location = new Point(20, 34) }, dtpFrom,
                    new LabelControl { Text = "至", Location = new Point(215, 34) }, dtpTo,
                    new LabelControl { Text = "供应商编号:", Location = new Point(395, 34) }, txtSupplyNo
                });
            Controls.Add(group);
        }

        public DataTable dtFilter { get; set; }
        public bool EnableIXtraResizeableControlInterfaceProxy { get; set; }
        public DataSet FilterData { get; set; }
        public string ModuleID { get; set; }
        public string UserID { get; set; }

        /// <summary>
        /// Clears the conditions.
        /// </summary>
        public void Initialize()
        {
            // Unticking both pickers, not resetting their dates, is what turns the date conditions
            // off.
            dtpFrom.Checked = false;
            dtpTo.Checked = false;
            txtSupplyNo.Text = "";
        }

        public DataSet GetFilter()
        {
            DataSet filter = BusinessCommon.GetFilterDataSet();
            DataTable conditions = filter.Tables[0];
            // Dates go out as yyyy-MM-dd text without time. Code 2 keeps bills on or after From
            // and code 3 keeps those on or before To, so a range of the 1st to the 31st keeps
            // bills dated on either end.
            if (dtpFrom.Checked) conditions.Rows.Add(dateField, NotBefore, dtpFrom.Value.ToString("yyyy-MM-dd"));
            if (dtpTo.Checked) conditions.Rows.Add(dateField, NotAfter, dtpTo.Value.ToString("yyyy-MM-dd"));
            // Trimming before the test means a box holding only spaces adds no condition, and the
            // value sent carries no spaces at its ends.
            if (txtSupplyNo.Text.Trim() != "") conditions.Rows.Add("Supply_No", EqualTo, txtSupplyNo.Text.Trim());
            return filter;
        }
    }
}
