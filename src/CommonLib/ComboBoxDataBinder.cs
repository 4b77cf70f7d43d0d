using System.Data;
using System.Windows.Forms;

namespace SOLMEREN.B2I.CommonLib
{
    public class ComboBoxDataBinder
    {
        /// <summary>Binds the parameter list of that type: its names are shown, its codes are the SelectedValue.</summary>
        public static void BindItems(ComboBox comboBox, string listType)
        {
            DataSet ds = DataOperate.RunSqlGetData1(
                "SELECT CODE, NAME FROM PARAMLIST WHERE LISTTYPE = @p0 ORDER BY CODE", "PARAMLIST", listType);
            comboBox.DisplayMember = "NAME";
            comboBox.ValueMember = "CODE";
            comboBox.DataSource = ds.Tables["PARAMLIST"];
        }
    }

    /// <summary>A ComboBox item that shows its text and holds a value.</summary>
    public class ComboxDataItem
    {
        private readonly string text;

        public ComboxDataItem(string text, string value)
        {
            this.text = text;
            StrValue = value;
        }

        public string StrValue { get; private set; }

        public override string ToString()
        {
            return text;
        }
    }
}
