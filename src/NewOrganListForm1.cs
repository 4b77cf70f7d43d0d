/*
 * Lets the user pick organizations for a report. The radio buttons choose a level, which fills the
 * left list with candidates drawn from the list the caller supplied. The buttons or double-clicks
 * copy items into the right list or drop them from it, and the right list's backing list is the
 * caller's own object. The selection is kept in OrderID order after each single add. When the form
 * closes by any path, FormClosing turns each selected organization into a SQL filter fragment,
 * looking up leaf branches for level 04 through the DataOperate instance, and writes these
 * fragments and the chosen level index back onto the InsuranceManaForm that opened it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SOLMEREN.B2I.CommonLib;

namespace SOLMEREN.B2I
{
    public partial class NewOrganListForm1 : Form
    {
        /// <summary>
        /// Supplies the user's LevelID that filters candidates, and receives OrganCondition and
        /// reportOrganLevelID when the form closes.
        /// </summary>
        private InsuranceManaForm insuranceForm;
        private List<OrganItem> listSelectedOrgan = new List<OrganItem>(); 
        /// <summary>
        /// Full candidate set from the caller; the radio handlers derive the shown candidates from
        /// it and never change it.
        /// </summary>
        private List<OrganItem> listAllOrgan = new List<OrganItem>();
        private List<OrganItem> listSelfOrgan = new List<OrganItem>();
        private List<OrganItem> listLowerOrgan = new List<OrganItem>();
        private List<OrganItem> listLowestOrgan = new List<OrganItem>();
        //读数类
        private DataOperate dataOperator = DataOperate.GetInstance("");   

        /// <summary>
        /// Built only in FormClosing: one two-slot array per selected organization, with the filter
        /// in slot 0 and slot 1 left null.
        /// </summary>
        private string[][] OrganCondition=null;	//"IIDPROCOD='11' OR IIDPROCOD='23'" 
        /// <summary>
        /// Level index 0 to 3 (self, lower, lowest, lower plus lowest); the constructor seeds it,
        /// Load checks the matching radio button, and each radio handler rewrites it.
        /// </summary>
        private int reportOrganLevel = 0;
        /// <summary>
        /// Starts true so that the first level change, made from Load, keeps the selection passed
        /// in; clearSelectedItems sets it to false afterwards.
        /// </summary>
        private bool hasSeletedItems = true;
        #region 初始化
        /// <summary>
        /// The selected list is kept by reference, so adds and removals here change the caller's
        /// list directly. The CheckedChanged handlers are wired here, so setting Checked in Load
        /// already runs them.
        /// </summary>
        public NewOrganListForm1(InsuranceManaForm frm,List<OrganItem> AllOrgan,List<OrganItem> SelectedOrgan,int reportOrganLevelID)
        {
            InitializeComponent();
            insuranceForm = frm;
            listAllOrgan = AllOrgan;
            listSelectedOrgan = SelectedOrgan;
            reportOrganLevel = reportOrganLevelID;
            radioButtonSelf.CheckedChanged += new EventHandler(this.radioButtonSelf_CheckedChanged);
            radioButtonLower.CheckedChanged += new EventHandler(this.radioButtonLower_CheckedChanged);
            radioButtonLowest.CheckedChanged += new EventHandler(this.radioButtonLowest_CheckedChanged);
            radioButtonAll.CheckedChanged += new EventHandler(this.radioButtonAll_CheckedChanged);

        }

        private void NewOrganListForm1_Load(object sender, EventArgs e)
        {
            // LevelID must parse as an integer. The lowest choice is disabled above user level 3,
            // and the lower and combined choices above level 4. For example, a level 4 user's
            // lowest would be level 06, which GetOrganCondition has no branch for.
            if (int.Parse(insuranceForm.User.LevelID) > 3)
            {
                radioButtonLowest.Enabled = false;
            }
            if (int.Parse(insuranceForm.User.LevelID) > 4)
            {
                radioButtonLower.Enabled = false;
                radioButtonAll.Enabled = false;
            }
            // Binds only when there is a preselection; otherwise the right list stays unbound
            // until the first add.
            if (listSelectedOrgan.Count > 0)
            {
                listboxSelectedOrgan.DataSource = listSelectedOrgan;
                listboxSelectedOrgan.DisplayMember = "OrganName";
                listboxSelectedOrgan.Refresh();
            }
            // Setting Checked fires the matching CheckedChanged handler, which fills the candidate
            // list; a value outside 0 to 3 checks nothing and leaves the candidate list empty.
            switch (reportOrganLevel)
            {
                case 0:
                    {
                        this.radioButtonSelf.Checked = true;
                        break;
                    }
                case 1:
                    {
                        this.radioButtonLower.Checked = true;
                        break;
                    }
                case 2:
                    {
                        this.radioButtonLowest.Checked = true;
                        break;
                    }
                case 3:
                    {
                        this.radioButtonAll.Checked = true;
                        break;
                    }
            }
        }
        #endregion
        #region 机构列表的操作
        /// <summary>
        /// In-place exchange sort by ascending OrderID, with O(n²) comparisons. Example with
        /// OrderIDs [3,1,2]: i=0 swaps 1 forward, giving [1,3,2]; i=1 swaps 2 and 3, giving
        /// [1,2,3]. Equal OrderIDs are never swapped.
        /// </summary>
        private void RefreshInOrder(List<OrganItem> organList)
        {
            OrganItem organ;
            for (int i = 0; i < organList.Count - 1; i++)
            {
                for (int j = i + 1; j < organList.Count; j++)
                {
                    if (organList[j].OrderID < organList[i].OrderID)
                    {
                        organ = organList[j];
                        organList[j] = organList[i];
                        organList[i] = organ;
                    }
                }
            }
        }

        private void AddSelectedItems()
        {
            for (int i = 0; i < listboxAllOrgan.SelectedItems.Count; i++)
            {
                bool flag = true;
                // Duplicates are detected by OrderID, not OrganID, so a candidate whose OrderID is
                // already on the right is skipped.
                for (int j = 0; j < listboxSelectedOrgan.Items.Count; j++)
                    if (((OrganItem)listboxSelectedOrgan.Items[j]).OrderID == ((OrganItem)listboxAllOrgan.SelectedItems[i]).OrderID)
                        flag = false;
                if (flag)
                {
                    // A new OrganItem is built from the candidate's five fields, so the right list
                    // never holds the candidate objects themselves.
                    OrganItem organItem = new OrganItem(((OrganItem)listboxAllOrgan.SelectedItems[i]).OrganID, ((OrganItem)listboxAllOrgan.SelectedItems[i]).OrganName, ((OrganItem)listboxAllOrgan.SelectedItems[i]).OrganValue, ((OrganItem)listboxAllOrgan.SelectedItems[i]).OrganLevel, ((OrganItem)listboxAllOrgan.SelectedItems[i]).OrderID);
                    listSelectedOrgan.Add(organItem);
                }
            }
            // Only single adds sort; add-all keeps the candidate order.
            RefreshInOrder(listSelectedOrgan);
            // DataSource is reset to null before being set again because the list object is the
            // same one. Re-assigning the same list would not make the list box show the added
            // items. The list's CurrencyManager, kept by the BindingContext, still holds the
            // position last selected; it is refreshed first, or binding again selects that
            // position, which throws once the list is shorter.
            listboxSelectedOrgan.DataSource = null;
            ((CurrencyManager)listboxSelectedOrgan.BindingContext[listSelectedOrgan]).Refresh();
            listboxSelectedOrgan.DataSource = listSelectedOrgan;
            listboxSelectedOrgan.DisplayMember = "OrganName";
            listboxSelectedOrgan.Refresh();
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            // Replaces rather than merges: the earlier selection is dropped, and every candidate
            // currently shown is copied in the candidate list's order.
            listSelectedOrgan.Clear();
            for (int i = 0; i < listboxAllOrgan.Items.Count; i++)
            {
                OrganItem organItem = new OrganItem(((OrganItem)listboxAllOrgan.Items[i]).OrganID, ((OrganItem)listboxAllOrgan.Items[i]).OrganName, ((OrganItem)listboxAllOrgan.Items[i]).OrganValue, ((OrganItem)listboxAllOrgan.Items[i]).OrganLevel, ((OrganItem)listboxAllOrgan.Items[i]).OrderID);
                listSelectedOrgan.Add(organItem);
            }
            listboxSelectedOrgan.DataSource = null;
            ((CurrencyManager)listboxSelectedOrgan.BindingContext[listSelectedOrgan]).Refresh();
            listboxSelectedOrgan.DataSource = listSelectedOrgan;
            listboxSelectedOrgan.DisplayMember = "OrganName";
            listboxSelectedOrgan.Refresh();
        }

        private void RemoveSelectedItems()
        {
            try
            {
                // item1 and item2 match at least when they are the same entry, so every selected
                // entry is passed to Remove; a second Remove of an entry already gone returns
                // false without throwing.
                foreach (OrganItem item1 in listboxSelectedOrgan.SelectedItems)
                    foreach (OrganItem item2 in listboxSelectedOrgan.SelectedItems)
                        if (item1.OrderID == item2.OrderID)
                            listSelectedOrgan.Remove(item2);
                // Same rebind sequence as in AddSelectedItems.
                listboxSelectedOrgan.DataSource = null;
                ((CurrencyManager)listboxSelectedOrgan.BindingContext[listSelectedOrgan]).Refresh();
                listboxSelectedOrgan.DataSource = listSelectedOrgan;
                listboxSelectedOrgan.DisplayMember = "OrganName";
                listboxSelectedOrgan.Refresh();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddSelectedItems();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedItems();
        }

        private void listboxAllOrgan_DoubleClick(object sender, EventArgs e)
        {
            AddSelectedItems();
        }

        private void listboxSelectedOrgan_DoubleClick(object sender, EventArgs e)
        {
            RemoveSelectedItems();
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            this.listSelectedOrgan.Clear();
            // Unbinding leaves the right list empty; the next add binds it again.
            this.listboxSelectedOrgan.DataSource = null;
            this.listboxSelectedOrgan.Refresh();
        }
        #endregion

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Closing runs NewOrganListForm1_FormClosing, which is where the selection is handed
            // back.
            Close();
        }

        #region 获取机构条件
        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal, e.g. a'b
        /// becomes a''b; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string text)
        {
            return text == null ? text : text.Replace("'", "''");
        }

        /// <summary>
        /// Builds one filter for each item shown in the right list, reading OrganValue as
        /// '+'-separated parts: province code, city code, branch number. Each level needs that many
        /// parts: 02 needs one, 03 and 04 need two, 05 needs three. Levels other than 01 to 05
        /// leave slot 0 null.
        /// </summary>
        private string[][] GetOrganCondition()
        {
            OrganItem organ;
            string[][] value = new string[listboxSelectedOrgan.Items.Count][];
            string[] organValueList = null;
            DataSet ds=null;

            for (int i = 0; i < this.listboxSelectedOrgan.Items.Count; i++)
            {
                value[i] = new string[2];
                organ = this.listboxSelectedOrgan.Items[i] as OrganItem;
                organValueList=organ.OrganValue.Split('+');
                // Level 01 is unrestricted: " 1=1 " is always true.
                if (organ.OrganLevel == "01")
                {
                    value[i][0] = " 1=1 ";
                }
                if (organ.OrganLevel == "02")
                {
                    value[i][0] =" IIDPROCOD='"+ EscapeSql(organValueList[0].Trim())+"' ";
                    
                }
                if (organ.OrganLevel== "03")
                {
                    value[i][0] = " IIDPROCOD='" +EscapeSql(organValueList[0].Trim()) + "' AND IIDCITYNO='" + EscapeSql(organValueList[1].Trim()) + "' ";
                }
                if (organ.OrganLevel== "04")
                {
                    // Level 04 narrows the filter to the leaf branches that GetLeafBank returns
                    // for OrganID. It takes the first column of the first table as branch numbers
                    // and joins them with OR.
                    value[i][0] = " IIDPROCOD='" + EscapeSql(organValueList[0].Trim()) + "' AND IIDCITYNO='" + EscapeSql(organValueList[1].Trim()) + "' AND(";
                    ds = dataOperator.GetLeafBank(organ.OrganID);
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        value[i][0] = value[i][0] + "IIDBRNO='" + EscapeSql(ds.Tables[0].Rows[j][0].ToString().Trim())+ "'  OR ";
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each branch ends with "'  OR "; cutting 4 characters removes " OR " and
                        // leaves "' " before the ")". Example: branches 01 and 02 give "...
                        // AND(IIDBRNO='01'  OR IIDBRNO='02' )".
                        value[i][0] = value[i][0].Substring(0, value[i][0].Length - 4);
                        value[i][0] = value[i][0] + ")";
                    }
                    else
                    {
                        // With no branches, " 1=2 " is never true, so the organization matches no
                        // rows rather than every branch in the city.
                        value[i][0] = value[i][0] + " 1=2 )";
                    }
                }
                if (organ.OrganLevel== "05")
                {
                    // Example: OrganValue "11+23+456" gives " IIDPROCOD='11' AND IIDCITYNO='23'
                    // AND IIDBRNO='456'".
                    value[i][0] = " IIDPROCOD='" + EscapeSql(organValueList[0].Trim()) + "' AND IIDCITYNO='" + EscapeSql(organValueList[1].Trim()) + "' AND IIDBRNO='" + EscapeSql(organValueList[2].Trim()) + "'";
                }        
            }
            return value;
        }
        #endregion

        #region 判断不同单元市的数据过滤

        //得到下一级网点
        private bool IsLowerOrgan(OrganItem item)
        {
            // Both levels are parsed as integers, so "03" and "3" compare equal; e.g. a user at
            // level 02 accepts organs at level 03.
            int OLevelID = Int32.Parse(item.OrganLevel);
            int ulevelID = Int32.Parse(this.insuranceForm.User.LevelID);
            if (OLevelID == ulevelID + 1)
                return true;
            else return false;
        }
        //得到下二级网点
        private bool IsLowestOrgan(OrganItem item)
        {
            // Same test two levels down: a user at level 02 accepts organs at level 04.
            int OLevelID = Int32.Parse(item.OrganLevel);
            int ulevelID = Int32.Parse(this.insuranceForm.User.LevelID);

            if (OLevelID == ulevelID + 2)
                return true;
            else return false;
        }


        #endregion

        #region 报表级别单选按钮
        private void clearSelectedItems()
        {
            // Skipped once, on the first level change, to keep a preselection; every later level
            // change empties the right list.
            if (!hasSeletedItems)
            {
                listSelectedOrgan.Clear();
                listboxSelectedOrgan.DataSource = null;
                listboxSelectedOrgan.Refresh();
            }
            hasSeletedItems = false;
        }

        //设置备选机构列表
        private void SetComboAllOrgan(List<OrganItem> aList)
        {
            // Setting null first forces the list box to rebind even when the same list object is
            // assigned again, as radioButtonAll does with listAllOrgan.
            listboxAllOrgan.DataSource = null;
            listboxAllOrgan.DataSource = aList;
            listboxAllOrgan.DisplayMember = "OrganName";
            listboxAllOrgan.Refresh();
        }
        //本级

        private void radioButtonSelf_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSelf.Checked)
            {
                // Self shows only the first item of listAllOrgan; GetRange throws if that list is
                // empty, so the caller must supply at least one item.
                SetComboAllOrgan(listAllOrgan.GetRange(0, 1));
                this.clearSelectedItems();
                reportOrganLevel = 0;
            }
        }
        //下一级
        private void radioButtonLower_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLower.Checked)
            {
                // FindAll returns a new list, so listAllOrgan itself is not changed.
                this.listLowerOrgan = listAllOrgan.FindAll(IsLowerOrgan);
                SetComboAllOrgan(listLowerOrgan);
                this.clearSelectedItems();
                reportOrganLevel = 1;
            }
        }

        //下二级
        private void radioButtonLowest_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLowest.Checked)
            {
                this.listLowestOrgan = listAllOrgan.FindAll(IsLowestOrgan);
                SetComboAllOrgan(listLowestOrgan);
                this.clearSelectedItems();
                reportOrganLevel = 2;
            }
        }

        //下一级+下二级
        private void radioButtonAll_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAll.Checked)
            {
                // The combined choice shows every item of listAllOrgan unfiltered, including the
                // first item that the self choice shows.
                SetComboAllOrgan(listAllOrgan);
                this.clearSelectedItems();
                reportOrganLevel = 3;
            }           
        }
        #endregion

        private void NewOrganListForm1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the window's close box, so the result is always
            // written back; an empty right list yields an empty array.
            this.OrganCondition = this.GetOrganCondition();
            insuranceForm.OrganCondition = this.OrganCondition;
            insuranceForm.reportOrganLevelID = reportOrganLevel;
        }
    }
}
