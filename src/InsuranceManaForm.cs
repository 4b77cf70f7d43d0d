/*
 * Provides a child window for querying insurance slip records in table IID, showing them 100 rows
 * per page and exporting the full result. Three query tabs each build a SQL filter text from their
 * controls. The filter is stored in QueryWhereStr, narrowed by the user's level, and then drives a
 * count query and a keyset page query. The current page lives in ds and the full result from the
 * first page's query lives in dsAll; the grid, the detail window and the exports read these two
 * sets. Paging relies on OldPageNum and SortStr, which are kept from the previous fetch, so pages
 * must be loaded only through PageQuery.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using SOLMEREN.B2I.CommonLib;
using Microsoft.Office.Interop;

namespace SOLMEREN.B2I
{
    /// <summary>
    /// Child form of the main shell that also implements IChildForm, so the shell's Save command
    /// reaches the open detail window through this form.
    /// </summary>
    public class InsuranceManaForm : ChildForm, IChildForm
    {
        private TabControl tabControl1;
        private TabPage tabPSLIPInform;
        private Panel panelTop;
        private TextBox tB_QIIDSLIPNO;
        private Label label1;
        private Button btnQueryInform;
        private DataGridView dataGridView1;
        private Label labelSumRec;
        private Label labelSelNo;
        private TabPage tabPage1;
        private RadioButton rBWeek;
        private TextBox tB_QDay;
        private RadioButton rBDay;
        private RadioButton rBMonth;
        private RadioButton rBDate;
        private TextBox tB_QDateE;
        private Label label53;
        private TextBox tB_QDateS;
        private Button btnQueryEndDate;
        private Button btnFirstPage;
        private Button btnPrevPage;
        private Button btnNextPage;
        private Button btnLastPage;
        private TextBox tBPageNum;
        private Label label8;
        private Label label9;
        private TextBox tBPageCount;
        private Label label10;
        private Label label11;
        private TabPage tabPage2;
        private Label label12;
        private ComboBox cBComp;
        private Label label13;
        private ComboBox cBProd;
        private Button btnQueryProd;
        private Button btnsavebill;
        private Label label15;
        private Label label14;
        private ComboBox cBbillMode;
        private ComboBox cBRange;
        private DateSpanUserControl dateSpanUserControl6;
        private CheckBox checkBox1;
        private Button btnOrganList1;
        private ComboBox cBRange1;
        private Label label18;
        private ComboBox cBProd1;
        private Label label17;
        private ComboBox cBComp1;
        private Label label16;
        /// <summary>
        /// The bB_ controls sit on the insured-person row and filter on the columns ending in 2.
        /// The tB_/tb_ controls sit on the policyholder row and filter on the columns ending in 1.
        /// The pairing comes from each control's Tag.
        /// </summary>
        private TextBox bB_QIIDNAME;
        private TextBox tB_QIIDNAME;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label19;
        private TextBox bB_QIIDCERNO;
        private TextBox tB_QIIDCERNO;
        private Label label26;
        private Label label25;
        private ComboBox bB_QIIDCERTYP;
        private ComboBox tb_QIIDCERTYP;
        private Label label24;
        private Label label23;

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three query tabs, paging bar, grid and save button. Each filter control's Tag
        /// holds the IID column name that GetWhereStr and btnQueryClick paste into SQL, so renaming
        /// a Tag changes the query. The three 确定 buttons share btnQueryClick, which tells them
        /// apart by Name. The two company combos share cBComp_SelectedIndexChanged the same way.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPSLIPInform = new System.Windows.Forms.TabPage();
            this.bB_QIIDCERNO = new System.Windows.Forms.TextBox();
            this.tB_QIIDCERNO = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.bB_QIIDCERTYP = new System.Windows.Forms.ComboBox();
            this.tb_QIIDCERTYP = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.bB_QIIDNAME = new System.Windows.Forms.TextBox();
            this.tB_QIIDNAME = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.btnQueryInform = new System.Windows.Forms.Button();
            this.tB_QIIDSLIPNO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnOrganList1 = new System.Windows.Forms.Button();
            this.cBRange1 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cBProd1 = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cBComp1 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnQueryEndDate = new System.Windows.Forms.Button();
            this.tB_QDateE = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.tB_QDateS = new System.Windows.Forms.TextBox();
            this.rBDate = new System.Windows.Forms.RadioButton();
            this.rBMonth = new System.Windows.Forms.RadioButton();
            this.rBWeek = new System.Windows.Forms.RadioButton();
            this.tB_QDay = new System.Windows.Forms.TextBox();
            this.rBDay = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cBRange = new System.Windows.Forms.ComboBox();
            this.cBbillMode = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnQueryProd = new System.Windows.Forms.Button();
            this.cBProd = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cBComp = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dateSpanUserControl6 = new SOLMEREN.B2I.DateSpanUserControl();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelSelNo = new System.Windows.Forms.Label();
            this.labelSumRec = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnFirstPage = new System.Windows.Forms.Button();
            this.btnPrevPage = new System.Windows.Forms.Button();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.btnLastPage = new System.Windows.Forms.Button();
            this.tBPageNum = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tBPageCount = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnsavebill = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPSLIPInform.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPSLIPInform);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(774, 132);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPSLIPInform
            // 
            this.tabPSLIPInform.Controls.Add(this.bB_QIIDCERNO);
            this.tabPSLIPInform.Controls.Add(this.tB_QIIDCERNO);
            this.tabPSLIPInform.Controls.Add(this.label26);
            this.tabPSLIPInform.Controls.Add(this.label25);
            this.tabPSLIPInform.Controls.Add(this.bB_QIIDCERTYP);
            this.tabPSLIPInform.Controls.Add(this.tb_QIIDCERTYP);
            this.tabPSLIPInform.Controls.Add(this.label24);
            this.tabPSLIPInform.Controls.Add(this.label23);
            this.tabPSLIPInform.Controls.Add(this.bB_QIIDNAME);
            this.tabPSLIPInform.Controls.Add(this.tB_QIIDNAME);
            this.tabPSLIPInform.Controls.Add(this.label22);
            this.tabPSLIPInform.Controls.Add(this.label21);
            this.tabPSLIPInform.Controls.Add(this.label20);
            this.tabPSLIPInform.Controls.Add(this.label19);
            this.tabPSLIPInform.Controls.Add(this.btnQueryInform);
            this.tabPSLIPInform.Controls.Add(this.tB_QIIDSLIPNO);
            this.tabPSLIPInform.Controls.Add(this.label1);
            this.tabPSLIPInform.Location = new System.Drawing.Point(4, 21);
            this.tabPSLIPInform.Name = "tabPSLIPInform";
            this.tabPSLIPInform.Padding = new System.Windows.Forms.Padding(3);
            this.tabPSLIPInform.Size = new System.Drawing.Size(766, 107);
            this.tabPSLIPInform.TabIndex = 0;
            this.tabPSLIPInform.Text = "按保单基本信息查询";
            this.tabPSLIPInform.UseVisualStyleBackColor = true;
            // 
            // bB_QIIDCERNO
            // 
            this.bB_QIIDCERNO.Location = new System.Drawing.Point(502, 44);
            this.bB_QIIDCERNO.Name = "bB_QIIDCERNO";
            this.bB_QIIDCERNO.Size = new System.Drawing.Size(156, 21);
            this.bB_QIIDCERNO.TabIndex = 23;
            this.bB_QIIDCERNO.Tag = "IIDCERNO2";
            // 
            // tB_QIIDCERNO
            // 
            this.tB_QIIDCERNO.Location = new System.Drawing.Point(502, 10);
            this.tB_QIIDCERNO.Name = "tB_QIIDCERNO";
            this.tB_QIIDCERNO.Size = new System.Drawing.Size(156, 21);
            this.tB_QIIDCERNO.TabIndex = 22;
            this.tB_QIIDCERNO.Tag = "IIDCERNO1";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(436, 48);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(59, 12);
            this.label26.TabIndex = 21;
            this.label26.Text = "证件号码:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(436, 15);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(59, 12);
            this.label25.TabIndex = 20;
            this.label25.Text = "证件号码:";
            // 
            // bB_QIIDCERTYP
            // 
            this.bB_QIIDCERTYP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bB_QIIDCERTYP.FormattingEnabled = true;
            this.bB_QIIDCERTYP.Location = new System.Drawing.Point(303, 44);
            this.bB_QIIDCERTYP.Name = "bB_QIIDCERTYP";
            this.bB_QIIDCERTYP.Size = new System.Drawing.Size(112, 20);
            this.bB_QIIDCERTYP.TabIndex = 19;
            this.bB_QIIDCERTYP.Tag = "IIDCERTYP2";
            // 
            // tb_QIIDCERTYP
            // 
            this.tb_QIIDCERTYP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tb_QIIDCERTYP.FormattingEnabled = true;
            this.tb_QIIDCERTYP.Location = new System.Drawing.Point(303, 10);
            this.tb_QIIDCERTYP.Name = "tb_QIIDCERTYP";
            this.tb_QIIDCERTYP.Size = new System.Drawing.Size(112, 20);
            this.tb_QIIDCERTYP.TabIndex = 18;
            this.tb_QIIDCERTYP.Tag = "IIDCERTYP1";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(237, 48);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(59, 12);
            this.label24.TabIndex = 17;
            this.label24.Text = "证件类型:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(237, 15);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(59, 12);
            this.label23.TabIndex = 16;
            this.label23.Text = "证件类型:";
            // 
            // bB_QIIDNAME
            // 
            this.bB_QIIDNAME.Location = new System.Drawing.Point(134, 44);
            this.bB_QIIDNAME.Name = "bB_QIIDNAME";
            this.bB_QIIDNAME.Size = new System.Drawing.Size(86, 21);
            this.bB_QIIDNAME.TabIndex = 15;
            this.bB_QIIDNAME.Tag = "IIDNAME2";
            // 
            // tB_QIIDNAME
            // 
            this.tB_QIIDNAME.Location = new System.Drawing.Point(133, 10);
            this.tB_QIIDNAME.Name = "tB_QIIDNAME";
            this.tB_QIIDNAME.Size = new System.Drawing.Size(86, 21);
            this.tB_QIIDNAME.TabIndex = 14;
            this.tB_QIIDNAME.Tag = "IIDNAME1";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(88, 48);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(35, 12);
            this.label22.TabIndex = 13;
            this.label22.Text = "姓名:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(88, 15);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(35, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "姓名:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 48);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 11;
            this.label20.Text = "被保人信息";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 15);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "投保人信息";
            // 
            // btnQueryInform
            // 
            this.btnQueryInform.Location = new System.Drawing.Point(606, 75);
            this.btnQueryInform.Name = "btnQueryInform";
            this.btnQueryInform.Size = new System.Drawing.Size(53, 23);
            this.btnQueryInform.TabIndex = 9;
            this.btnQueryInform.Text = "确定";
            this.btnQueryInform.UseVisualStyleBackColor = true;
            this.btnQueryInform.Click += new System.EventHandler(this.btnQueryClick);
            // 
            // tB_QIIDSLIPNO
            // 
            this.tB_QIIDSLIPNO.Location = new System.Drawing.Point(61, 76);
            this.tB_QIIDSLIPNO.Name = "tB_QIIDSLIPNO";
            this.tB_QIIDSLIPNO.Size = new System.Drawing.Size(227, 21);
            this.tB_QIIDSLIPNO.TabIndex = 1;
            this.tB_QIIDSLIPNO.Tag = "IIDSLIPNO";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "保单号:";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnOrganList1);
            this.tabPage1.Controls.Add(this.cBRange1);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.cBProd1);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.cBComp1);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.btnQueryEndDate);
            this.tabPage1.Controls.Add(this.tB_QDateE);
            this.tabPage1.Controls.Add(this.label53);
            this.tabPage1.Controls.Add(this.tB_QDateS);
            this.tabPage1.Controls.Add(this.rBDate);
            this.tabPage1.Controls.Add(this.rBMonth);
            this.tabPage1.Controls.Add(this.rBWeek);
            this.tabPage1.Controls.Add(this.tB_QDay);
            this.tabPage1.Controls.Add(this.rBDay);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(766, 107);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "保单到期查询";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnOrganList1
            // 
            this.btnOrganList1.Location = new System.Drawing.Point(395, 74);
            this.btnOrganList1.Name = "btnOrganList1";
            this.btnOrganList1.Size = new System.Drawing.Size(82, 23);
            this.btnOrganList1.TabIndex = 16;
            this.btnOrganList1.Text = "机构选择";
            this.btnOrganList1.UseVisualStyleBackColor = true;
            this.btnOrganList1.Click += new System.EventHandler(this.btnOrganList1_Click);
            // 
            // cBRange1
            // 
            this.cBRange1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBRange1.FormattingEnabled = true;
            this.cBRange1.Items.AddRange(new object[] {
            "全部",
            "<100元",
            "100-500元",
            "500-1000元",
            "1000-5000元",
            "5000-10000元",
            "10000-50000元",
            "50000-100000元",
            "≥100000元"});
            this.cBRange1.Location = new System.Drawing.Point(87, 74);
            this.cBRange1.Name = "cBRange1";
            this.cBRange1.Size = new System.Drawing.Size(205, 20);
            this.cBRange1.TabIndex = 15;
            this.cBRange1.Tag = "IIDAMT";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(22, 79);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(59, 12);
            this.label18.TabIndex = 14;
            this.label18.Text = "保费范围:";
            // 
            // cBProd1
            // 
            this.cBProd1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBProd1.FormattingEnabled = true;
            this.cBProd1.Location = new System.Drawing.Point(353, 40);
            this.cBProd1.MaxDropDownItems = 25;
            this.cBProd1.Name = "cBProd1";
            this.cBProd1.Size = new System.Drawing.Size(226, 20);
            this.cBProd1.TabIndex = 13;
            this.cBProd1.Tag = "IIDPRODNO";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(312, 44);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 12);
            this.label17.TabIndex = 12;
            this.label17.Text = "险种:";
            // 
            // cBComp1
            // 
            this.cBComp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBComp1.FormattingEnabled = true;
            this.cBComp1.Location = new System.Drawing.Point(63, 40);
            this.cBComp1.MaxDropDownItems = 25;
            this.cBComp1.Name = "cBComp1";
            this.cBComp1.Size = new System.Drawing.Size(229, 20);
            this.cBComp1.TabIndex = 11;
            this.cBComp1.Tag = "IIDCORPNO";
            this.cBComp1.SelectedIndexChanged += new System.EventHandler(this.cBComp_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(22, 43);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 12);
            this.label16.TabIndex = 10;
            this.label16.Text = "公司:";
            // 
            // btnQueryEndDate
            // 
            this.btnQueryEndDate.Location = new System.Drawing.Point(588, 74);
            this.btnQueryEndDate.Name = "btnQueryEndDate";
            this.btnQueryEndDate.Size = new System.Drawing.Size(53, 23);
            this.btnQueryEndDate.TabIndex = 9;
            this.btnQueryEndDate.Text = "确定";
            this.btnQueryEndDate.UseVisualStyleBackColor = true;
            this.btnQueryEndDate.Click += new System.EventHandler(this.btnQueryClick);
            // 
            // tB_QDateE
            // 
            this.tB_QDateE.Location = new System.Drawing.Point(509, 6);
            this.tB_QDateE.Name = "tB_QDateE";
            this.tB_QDateE.Size = new System.Drawing.Size(70, 21);
            this.tB_QDateE.TabIndex = 8;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(486, 11);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(17, 12);
            this.label53.TabIndex = 7;
            this.label53.Text = "至";
            // 
            // tB_QDateS
            // 
            this.tB_QDateS.Location = new System.Drawing.Point(411, 7);
            this.tB_QDateS.Name = "tB_QDateS";
            this.tB_QDateS.Size = new System.Drawing.Size(69, 21);
            this.tB_QDateS.TabIndex = 6;
            // 
            // rBDate
            // 
            this.rBDate.AutoSize = true;
            this.rBDate.Location = new System.Drawing.Point(316, 8);
            this.rBDate.Name = "rBDate";
            this.rBDate.Size = new System.Drawing.Size(89, 16);
            this.rBDate.TabIndex = 5;
            this.rBDate.TabStop = true;
            this.rBDate.Text = "特定时段 从";
            this.rBDate.UseVisualStyleBackColor = true;
            // 
            // rBMonth
            // 
            this.rBMonth.AutoSize = true;
            this.rBMonth.Location = new System.Drawing.Point(227, 9);
            this.rBMonth.Name = "rBMonth";
            this.rBMonth.Size = new System.Drawing.Size(83, 16);
            this.rBMonth.TabIndex = 4;
            this.rBMonth.TabStop = true;
            this.rBMonth.Text = "一月内到期";
            this.rBMonth.UseVisualStyleBackColor = true;
            // 
            // rBWeek
            // 
            this.rBWeek.AutoSize = true;
            this.rBWeek.Location = new System.Drawing.Point(138, 9);
            this.rBWeek.Name = "rBWeek";
            this.rBWeek.Size = new System.Drawing.Size(83, 16);
            this.rBWeek.TabIndex = 3;
            this.rBWeek.TabStop = true;
            this.rBWeek.Text = "一周内到期";
            this.rBWeek.UseVisualStyleBackColor = true;
            // 
            // tB_QDay
            // 
            this.tB_QDay.Location = new System.Drawing.Point(45, 6);
            this.tB_QDay.Name = "tB_QDay";
            this.tB_QDay.Size = new System.Drawing.Size(28, 21);
            this.tB_QDay.TabIndex = 2;
            // 
            // rBDay
            // 
            this.rBDay.AutoSize = true;
            this.rBDay.Checked = true;
            this.rBDay.Location = new System.Drawing.Point(24, 9);
            this.rBDay.Name = "rBDay";
            this.rBDay.Size = new System.Drawing.Size(107, 16);
            this.rBDay.TabIndex = 0;
            this.rBDay.TabStop = true;
            this.rBDay.Text = "      日内到期";
            this.rBDay.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.cBRange);
            this.tabPage2.Controls.Add(this.cBbillMode);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.btnQueryProd);
            this.tabPage2.Controls.Add(this.cBProd);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.cBComp);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.dateSpanUserControl6);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(766, 107);
            this.tabPage2.TabIndex = 4;
            this.tabPage2.Text = "按公司险种查询";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(22, 79);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(78, 16);
            this.checkBox1.TabIndex = 17;
            this.checkBox1.Text = "投保日期:";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // cBRange
            // 
            this.cBRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBRange.FormattingEnabled = true;
            this.cBRange.Items.AddRange(new object[] {
            "全部",
            "<100元",
            "100-500元",
            "500-1000元",
            "1000-5000元",
            "5000-10000元",
            "10000-50000元",
            "50000-100000元",
            "≥100000元"});
            this.cBRange.Location = new System.Drawing.Point(360, 42);
            this.cBRange.Name = "cBRange";
            this.cBRange.Size = new System.Drawing.Size(198, 20);
            this.cBRange.TabIndex = 14;
            this.cBRange.Tag = "IIDAMT";
            // 
            // cBbillMode
            // 
            this.cBbillMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBbillMode.FormattingEnabled = true;
            this.cBbillMode.Items.AddRange(new object[] {
            "全部",
            "实时单",
            "手工单"});
            this.cBbillMode.Location = new System.Drawing.Point(88, 41);
            this.cBbillMode.Name = "cBbillMode";
            this.cBbillMode.Size = new System.Drawing.Size(193, 20);
            this.cBbillMode.TabIndex = 13;
            this.cBbillMode.Tag = "IIDRECFLG";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(294, 45);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(59, 12);
            this.label15.TabIndex = 12;
            this.label15.Text = "保费范围:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(20, 45);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 12);
            this.label14.TabIndex = 11;
            this.label14.Text = "出单方式:";
            // 
            // btnQueryProd
            // 
            this.btnQueryProd.Location = new System.Drawing.Point(694, 73);
            this.btnQueryProd.Name = "btnQueryProd";
            this.btnQueryProd.Size = new System.Drawing.Size(53, 23);
            this.btnQueryProd.TabIndex = 10;
            this.btnQueryProd.Text = "确定";
            this.btnQueryProd.UseVisualStyleBackColor = true;
            this.btnQueryProd.Click += new System.EventHandler(this.btnQueryClick);
            // 
            // cBProd
            // 
            this.cBProd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBProd.FormattingEnabled = true;
            this.cBProd.Location = new System.Drawing.Point(335, 9);
            this.cBProd.MaxDropDownItems = 25;
            this.cBProd.Name = "cBProd";
            this.cBProd.Size = new System.Drawing.Size(223, 20);
            this.cBProd.TabIndex = 4;
            this.cBProd.Tag = "IIDPRODNO";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(294, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 12);
            this.label13.TabIndex = 3;
            this.label13.Text = "险种:";
            // 
            // cBComp
            // 
            this.cBComp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBComp.FormattingEnabled = true;
            this.cBComp.Location = new System.Drawing.Point(61, 9);
            this.cBComp.MaxDropDownItems = 25;
            this.cBComp.Name = "cBComp";
            this.cBComp.Size = new System.Drawing.Size(220, 20);
            this.cBComp.TabIndex = 2;
            this.cBComp.Tag = "IIDCORPNO";
            this.cBComp.SelectedIndexChanged += new System.EventHandler(this.cBComp_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(20, 12);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "公司:";
            // 
            // dateSpanUserControl6
            // 
            this.dateSpanUserControl6.Location = new System.Drawing.Point(103, 72);
            this.dateSpanUserControl6.Name = "dateSpanUserControl6";
            this.dateSpanUserControl6.Size = new System.Drawing.Size(564, 26);
            this.dateSpanUserControl6.TabIndex = 15;
            this.dateSpanUserControl6.Tag = "IIDBEGDATE";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.tabControl1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(771, 132);
            this.panelTop.TabIndex = 5;
            // 
            // labelSelNo
            // 
            this.labelSelNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSelNo.AutoSize = true;
            this.labelSelNo.Location = new System.Drawing.Point(113, 521);
            this.labelSelNo.Name = "labelSelNo";
            this.labelSelNo.Size = new System.Drawing.Size(47, 12);
            this.labelSelNo.TabIndex = 2;
            this.labelSelNo.Text = "label52";
            // 
            // labelSumRec
            // 
            this.labelSumRec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSumRec.Location = new System.Drawing.Point(3, 521);
            this.labelSumRec.Name = "labelSumRec";
            this.labelSumRec.Size = new System.Drawing.Size(104, 15);
            this.labelSumRec.TabIndex = 1;
            this.labelSumRec.Text = "共有";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 168);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowHeadersWidth = 20;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.RowTemplate.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(771, 348);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.Location = new System.Drawing.Point(4, 139);
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(56, 23);
            this.btnFirstPage.TabIndex = 6;
            this.btnFirstPage.Text = "首页";
            this.btnFirstPage.UseVisualStyleBackColor = true;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Location = new System.Drawing.Point(66, 139);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(56, 23);
            this.btnPrevPage.TabIndex = 7;
            this.btnPrevPage.Text = "上一页";
            this.btnPrevPage.UseVisualStyleBackColor = true;
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Location = new System.Drawing.Point(128, 139);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(56, 23);
            this.btnNextPage.TabIndex = 8;
            this.btnNextPage.Text = "下一页";
            this.btnNextPage.UseVisualStyleBackColor = true;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.Location = new System.Drawing.Point(190, 139);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(56, 23);
            this.btnLastPage.TabIndex = 9;
            this.btnLastPage.Text = "末页";
            this.btnLastPage.UseVisualStyleBackColor = true;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // tBPageNum
            // 
            this.tBPageNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tBPageNum.Location = new System.Drawing.Point(567, 141);
            this.tBPageNum.Name = "tBPageNum";
            this.tBPageNum.ReadOnly = true;
            this.tBPageNum.Size = new System.Drawing.Size(57, 21);
            this.tBPageNum.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(544, 146);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 11;
            this.label8.Text = "第";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(630, 146);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 12;
            this.label9.Text = "页";
            // 
            // tBPageCount
            // 
            this.tBPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tBPageCount.Location = new System.Drawing.Point(692, 141);
            this.tBPageCount.Name = "tBPageCount";
            this.tBPageCount.ReadOnly = true;
            this.tBPageCount.Size = new System.Drawing.Size(57, 21);
            this.tBPageCount.TabIndex = 13;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(753, 146);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 15;
            this.label10.Text = "页";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(667, 146);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 14;
            this.label11.Text = "共";
            // 
            // btnsavebill
            // 
            this.btnsavebill.Location = new System.Drawing.Point(252, 139);
            this.btnsavebill.Name = "btnsavebill";
            this.btnsavebill.Size = new System.Drawing.Size(56, 23);
            this.btnsavebill.TabIndex = 16;
            this.btnsavebill.Text = "保存";
            this.btnsavebill.UseVisualStyleBackColor = true;
            this.btnsavebill.Click += new System.EventHandler(this.btnsavebill_Click);
            // 
            // InsuranceManaForm
            // 
            this.ClientSize = new System.Drawing.Size(771, 540);
            this.Controls.Add(this.btnsavebill);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tBPageCount);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tBPageNum);
            this.Controls.Add(this.btnLastPage);
            this.Controls.Add(this.btnNextPage);
            this.Controls.Add(this.btnPrevPage);
            this.Controls.Add(this.btnFirstPage);
            this.Controls.Add(this.labelSelNo);
            this.Controls.Add(this.labelSumRec);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.dataGridView1);
            this.Name = "InsuranceManaForm";
            this.TabText = "保单查询";
            this.Text = "保单查询";
            this.Load += new System.EventHandler(this.InsuranceManaForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InsuranceManaForm_FormClosed);
            this.tabControl1.ResumeLayout(false);
            this.tabPSLIPInform.ResumeLayout(false);
            this.tabPSLIPInform.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer container disposed in Dispose; it stays null unless the designer adds
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Rows of the page now on screen, in the order they were fetched (ascending or descending
        /// per SortStr); PageQuery reads its first or last row as the anchor for the next page.
        /// </summary>
        private DataSet ds = null;
        /// <summary>
        /// Whole result of the current filter, fetched without a row cap whenever page 1 is loaded;
        /// both export paths read it.
        /// </summary>
        private DataSet dsAll = null;
        /// <summary>
        /// Each entry is "header text;IID column name", split in FillColNames to bind a grid
        /// column.
        /// </summary>
        private string[] ColNames;
        /// <summary>
        /// Header texts in grid column order, used as the first row of the Excel export.
        /// </summary>
        private string[] exlColNames;
        /// <summary>
        /// Name of both the queried database table and the DataTable inside ds and dsAll.
        /// </summary>
        private String TM = "IID";
        /// <summary>
        /// Rows per page; used both for page count arithmetic and as the row cap of each page
        /// fetch.
        /// </summary>
        private int PageRowCount = 100;
        /// <summary>
        /// Page number of the last completed fetch; comparing it with PageNum tells PageQuery
        /// whether the user moved forward or back.
        /// </summary>
        private int OldPageNum = 0;
        private int PageNum = 0;
        /// <summary>
        /// Total pages from the last count; 0 when nothing matches.
        /// </summary>
        private int PageCount = 0;
        /// <summary>
        /// Row count returned by GetPageCount, kept as a double so the division in GetPageCount is
        /// not truncated.
        /// </summary>
        private double AllRecordCount = 0;
        /// <summary>
        /// " ASC " or " DESC ": the order of the last fetch. It is pasted straight into ORDER BY
        /// and also read by DispDataToGrid and PageQuery to locate anchor rows.
        /// </summary>
        private string SortStr = " ASC ";
        /// <summary>
        /// Filter of the last query without the WHERE keyword; the paging buttons reuse it until a
        /// query button replaces it.
        /// </summary>
        private string QueryWhereStr = "";
        /// <summary>
        /// One flag per grid column position: 1 marks a column DispDataToGrid hid. SaveResult drops
        /// those columns from the export.
        /// </summary>
        private int[] hiddenColumnBits;
        /// <summary>
        /// Static copy of the user passed to the most recent constructor call, shared by every
        /// instance.
        /// </summary>
        public static User theUser;
        /// <summary>
        /// Organ list loaded once by btnOrganList1_Click and passed to the organ picker; an empty
        /// list triggers the load.
        /// </summary>
        public List<OrganItem> AllOrgan = new List<OrganItem>();
        /// <summary>
        /// Organs chosen in the picker; the same list instance is handed to the picker each time,
        /// so earlier choices carry over.
        /// </summary>
        public List<OrganItem> SelectedOrgan = new List<OrganItem>();
        private DataOperate dataOperator = DataOperate.GetInstance("");
        /// <summary>
        /// Each inner array's first element is a SQL fragment; btnQueryEndDate ORs them together.
        /// Nothing in this class assigns it, so it stays null until set from outside, and then no
        /// organ filter is added.
        /// </summary>
        public string[][] OrganCondition = null;

        /// <summary>
        /// Passed unchanged to the organ picker dialog.
        /// </summary>
        public int reportOrganLevelID = 0;

        public InsuranceManaForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer controls must exist before LoadParm and FillColNames fill them. The labels
        /// are blanked so nothing shows until the first query, and the insurance date span stays
        /// disabled until checkBox1 is ticked.
        /// </summary>
        public InsuranceManaForm(IMainForm iMainForm, String nodeID, User user,
            bool IsNew)
            : base(iMainForm, nodeID, user, IsNew)
        {
            InitializeComponent();
            LoadParm();
            FillColNames();
            labelSumRec.Text = "";
            labelSelNo.Text = "";
            dateSpanUserControl6.Enabled = false;
            theUser = user;
        }

        /// <summary>
        /// Creates one grid column per ColNames entry and binds it by DataPropertyName. For example
        /// "保费;IIDAMT" gives a column headed 保费 that shows IIDAMT. Setting the tooltip matters:
        /// DispDataToGrid hides every column whose tooltip is empty.
        /// </summary>
        private void FillColNames()
        {
            ColNames = new string[] {
                "公司代码;IIDCORPNO"
                ,"产品代码;IIDPRODNO"
                ,"保单号;IIDSLIPNO"
                ,"代理省市代码;IIDPROCOD"
                ,"地区码;IIDCITYNO"
                ,"平台流水号;IIDRESPNO"
                ,"受理日期;IIDDATE"
                ,"投保单号;IIDSIGNNO"
                ,"对方产品代码;IIDUNTNO"
                ,"保单状态;IIDSTATUS"
                ,"投保人证件类别;IIDCERTYP1"
                ,"投保人证件号码;IIDCERNO1"
                ,"投保人名称;IIDNAME1"
                ,"投保人被保人关系;IIDRELAT"
                ,"被保人证件类别;IIDCERTYP2"
                ,"被保人证件号码;IIDCERNO2"
                ,"被保险人名称;IIDNAME2"
                ,"保费;IIDAMT"
                ,"保额;IIDBILAMT"
                ,"缴费方式;IIDMOD"
                ,"产品类型;IIDTYPE"
                ,"缴费期限;IIDEXPDATE"
                ,"投保日期;IIDBEGDATE"
                ,"保单到期日;IIDENDDATE"
                ,"签约银行帐号;IIDACCNO"
                ,"受理行号;IIDBRNO"
                ,"受理柜员号;IIDTLID"
                ,"业务员代码;IIDAGENTNO"
                ,"手续费;IIDFEEAMT"
                ,"公司类型;IIDPRODTYPE"
                ,"投保份数;IIDNUMS"
                ,"保单录入方式;IIDRECFLG"
 };
            // Setting ColumnCount first creates the columns that the loop then names and binds,
            // one per entry.
            exlColNames = new string[ColNames.Length];
            this.dataGridView1.ColumnCount = ColNames.Length;
            for (int i = 0; i < ColNames.Length; i++)
            {
                string[] colInfo = ColNames[i].Split(';');
                DataGridViewColumn dgvcol = dataGridView1.Columns[i];
                dgvcol.Name = "Column" + i.ToString();
                dgvcol.DisplayIndex = i;
                dgvcol.HeaderText = colInfo[0];
                dgvcol.ToolTipText = colInfo[0];
                dgvcol.DataPropertyName = colInfo[1];
                exlColNames[i] = colInfo[0];
            }
        }

        /// <summary>
        /// Binds both certificate-type combos to the CERTYP code list. Both company combos are
        /// filled from the ICD table, with an "all companies" item first.
        /// </summary>
        private void LoadParm()
        {
            ComboBoxDataBinder.BindItems(tb_QIIDCERTYP, "CERTYP");
            ComboBoxDataBinder.BindItems(bB_QIIDCERTYP, "CERTYP");

            cBComp.Items.Clear();
            cBComp1.Items.Clear();

            // Index 0 is the "all companies" item with an empty value. The query code skips the
            // company filter at index 0, and cBComp_SelectedIndexChanged leaves the product list
            // empty for it.
            cBComp.Items.Add(new ComboxDataItem("<全部公司>", ""));
            cBComp1.Items.Add(new ComboxDataItem("<全部公司>", ""));

            DataSet dsTemp = DataOperate.RunSqlGetData("ICD", "");
            for (int i = 0; i < dsTemp.Tables["ICD"].Rows.Count; i++)
            {
                string strId = dsTemp.Tables["ICD"].Rows[i]["ICDCORPNO"].ToString().Trim();
                string strValue = "[" + strId + "]" + dsTemp.Tables["ICD"].Rows[i]["ICDCORPNAM"].ToString().Trim();
                // The same item object goes into both combos; each entry shows "[code]name" and
                // carries the bare code as its value.
                ComboxDataItem item = new ComboxDataItem(strValue, strId);
                cBComp.Items.Add(item);
                cBComp1.Items.Add(item);
            }
        }

        /// <summary>
        /// Binds ds to the grid, hides columns the ColNames setup did not configure, and shows the
        /// total count.
        /// </summary>
        private void DispDataToGrid()
        {
            // A descending fetch has its rows reversed. Binding through a view sorted on the four
            // key columns (ascending by default) shows the page in ascending order again.
            if (SortStr == " DESC ")
            {
                DataView dv = ds.Tables[TM].DefaultView;
                dv.Sort = "IIDCORPNO,IIDPRODNO,IIDSLIPNO,IIDPROCOD";
                dataGridView1.DataSource = dv;
            }
            else
            {
                dataGridView1.DataSource = ds.Tables[TM];
            }

            // The flags are rebuilt on every display. Only columns with an empty tooltip are
            // flagged, so the columns from FillColNames stay visible and flagged 0.
            hiddenColumnBits = new int[36];
            for (int i = 0; i < dataGridView1.ColumnCount; i++)
            {
                if (dataGridView1.Columns[i].ToolTipText == "")
                {
                    dataGridView1.Columns[i].Visible = false;
                    hiddenColumnBits[i] = 1;
                }
            }

            labelSumRec.Text = "共有 " + AllRecordCount.ToString() + " 条记录";
        }

        /// <summary>
        /// Appends "Tag = 'text'" to whereStr, joining with AND when whereStr already has content.
        /// Single quotes in the text are doubled. For example, a slip-number box holding O'1 adds
        /// IIDSLIPNO = 'O''1'.
        /// </summary>
        private void GetWhereStr(ref string whereStr, TextBox txtb)
        {
            string tempWhereStr = "";
            if (txtb.Text != "")
            {
                tempWhereStr = txtb.Tag.ToString() + " = '" + txtb.Text.Replace("'", "''") + "'";
            }
            if (whereStr == "")
            {
                whereStr = tempWhereStr;
            }
            else
            {
                whereStr = whereStr + " AND " + tempWhereStr;
            }
        }

        /// <summary>
        /// Same as the text-box form, but takes the combo's SelectedValue as the literal and leaves
        /// quotes as they are.
        /// </summary>
        private void GetWhereStr(ref string whereStr, System.Windows.Forms.ComboBox comb)
        {
            string tempWhereStr = "";
            if (comb.SelectedValue != null)
            {
                tempWhereStr = comb.Tag.ToString() + " = '" +
                    comb.SelectedValue.ToString() + "'";
            }
            if (whereStr == "")
            {
                whereStr = tempWhereStr;
            }
            else
            {
                whereStr = whereStr + " AND " + tempWhereStr;
            }
        }

        /// <summary>
        /// Narrows whereStr to the rows the logged-in user's level may see. Level 01 adds nothing.
        /// Level 02 limits to the user's province code. Level 03 adds the city code. Levels 04 and
        /// 05 also limit to the user's branch codes. Any other level adds nothing.
        /// </summary>
        private void GetUserWhere(ref string whereStr)
        {
            string tempWhereStr = "";

            switch (base.User.LevelID)
            {
                case "01":
                    break;
                case "02":
                    tempWhereStr = "IIDPROCOD = '" + base.User.ProviceCode + "'";
                    break;
                case "03":
                    tempWhereStr = "IIDPROCOD = '" + base.User.ProviceCode + "' AND IIDCITYNO = '" +
                        base.User.CityCode + "'";
                    break;
                case "04":
                case "05":
                    tempWhereStr = "IIDPROCOD = '" + base.User.ProviceCode + "' AND IIDCITYNO = '" +
                        base.User.CityCode + "'";
                    if (base.User.OrganCode != "")
                    {
                        string orgStr = base.User.OrganCode;
                        // A comma list becomes a quoted IN list. For example, OrganCode "A1,B2"
                        // yields IIDBRNO IN ('A1','B2').
                        orgStr = orgStr.Replace(",", "','");
                        tempWhereStr = tempWhereStr + " AND IIDBRNO IN ('" + orgStr + "')";
                    }
                    break;
                default:
                    break;
            }

            // The AND joiner is added only when both parts are non-empty, so an empty filter
            // yields the bare user clause or stays empty.
            if (whereStr != "" && tempWhereStr != "")
            {
                tempWhereStr = " AND " + tempWhereStr;
            }

            whereStr = whereStr + tempWhereStr;
        }

        /// <summary>
        /// Builds a fresh filter from the tab whose button was clicked, stores it in QueryWhereStr,
        /// and reloads from page 1. A validation message returns early, which leaves the previous
        /// filter and the grid untouched.
        /// </summary>
        private void btnQueryClick(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                string tempWhereStr = "";
                string btnName = (sender as Button).Name;
                // Dispatch is by the button's Name, because all three query buttons share this
                // handler.
                switch (btnName)
                {
                    case "btnQueryInform":
                        if (tB_QIIDNAME.Text != "")
                        {
                            GetWhereStr(ref tempWhereStr, tB_QIIDNAME);
                        }

                        // Certificate type and number only filter as a pair; either one alone is
                        // ignored. The same holds for the insured row below.
                        if (tb_QIIDCERTYP.SelectedIndex != -1 && tB_QIIDCERNO.Text != "")
                        {
                            GetWhereStr(ref tempWhereStr, tb_QIIDCERTYP);
                            GetWhereStr(ref tempWhereStr, tB_QIIDCERNO);
                        }

                        if (bB_QIIDNAME.Text != "")
                        {
                            GetWhereStr(ref tempWhereStr, bB_QIIDNAME);
                        }

                        if (bB_QIIDCERTYP.SelectedIndex != -1 && bB_QIIDCERNO.Text != "")
                        {
                            GetWhereStr(ref tempWhereStr, bB_QIIDCERTYP);
                            GetWhereStr(ref tempWhereStr, bB_QIIDCERNO);
                        }

                        if (tB_QIIDSLIPNO.Text != "")
                        {
                            GetWhereStr(ref tempWhereStr, tB_QIIDSLIPNO);
                        }
                        break;
                    // Builds an IIDENDDATE window from the chosen radio button. All bounds are
                    // yyyyMMdd text, so the column is compared as a string.
                    case "btnQueryEndDate":
                        DateTime tempNow = DateTime.Now;
                        DateTime endTime = DateTime.Now;
                        string beginTimeStr = "";
                        string endTimeStr = "";
                        // Blank means 0, which gives a window of today only. Text that is not an
                        // integer shows the parse error and aborts the query.
                        if (rBDay.Checked)
                        {
                            if (tB_QDay.Text.Trim() == "")
                            {
                                tB_QDay.Text = "0";
                            }
                            int days = 0;
                            try
                            {
                                days = int.Parse(tB_QDay.Text.Trim());
                                endTime = tempNow.AddDays(days);
                            }
                            catch (Exception error1)
                            {
                                MessageBox.Show(error1.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        else if (rBWeek.Checked)
                        {
                            // The week option is seven calendar days from now and the month option
                            // is one calendar month; both start today.
                            endTime = tempNow.AddDays(7);
                        }
                        else if (rBMonth.Checked)
                        {
                            endTime = tempNow.AddMonths(1);
                        }
                        else if (rBDate.Checked)
                        {
                            // A blank start becomes today and a blank end copies the start, so an
                            // empty span selects one day. Quotes are doubled because these strings
                            // are pasted into the SQL.
                            if (tB_QDateS.Text.Trim() == "")
                            {
                                tB_QDateS.Text = DateTime.Now.ToString("yyyyMMdd");
                            }
                            if (tB_QDateE.Text.Trim() == "")
                            {
                                tB_QDateE.Text = tB_QDateS.Text;
                            }
                            beginTimeStr = tB_QDateS.Text.Trim().Replace("'", "''");
                            endTimeStr = tB_QDateE.Text.Trim().Replace("'", "''");
                        }

                        // Only the explicit span sets both strings. Every other case, including no
                        // radio checked, falls back to today through endTime; endTime is still now
                        // when no radio is checked.
                        if (beginTimeStr == "" || endTimeStr == "")
                        {
                            beginTimeStr = tempNow.ToString("yyyyMMdd");
                            endTimeStr = endTime.ToString("yyyyMMdd");
                        }

                        // Both bounds are inclusive. For example, seven days produces IIDENDDATE
                        // >= today AND IIDENDDATE <= today plus 7, both as yyyyMMdd.
                        tempWhereStr = " IIDENDDATE >= '" + beginTimeStr + "' AND IIDENDDATE <= '" + endTimeStr + "'";
                        // Company, product, premium band and offices apply to every span, one day too.
                        {
                            // Index 0 is "all companies", so only a real company adds a filter.
                            // The product filter is nested inside it because the product list is
                            // empty unless a company is chosen.
                            if (cBComp1.SelectedIndex != -1 && cBComp1.SelectedIndex != 0)
                            {
                                string str1 = cBComp1.Tag.ToString() + " = '" +
                                    ((ComboxDataItem)cBComp1.SelectedItem).StrValue + "'";
                                if (tempWhereStr == "")
                                {
                                    tempWhereStr = str1;
                                }
                                else
                                {
                                    tempWhereStr = tempWhereStr + " AND " + str1;
                                }

                                if (cBProd1.SelectedIndex != -1 && cBProd1.SelectedIndex != 0)
                                {
                                    string str2 = cBProd1.Tag.ToString() + " = '" +
                                        ((ComboxDataItem)cBProd1.SelectedItem).StrValue + "'";
                                    if (tempWhereStr == "")
                                    {
                                        tempWhereStr = str2;
                                    }
                                    else
                                    {
                                        tempWhereStr = tempWhereStr + " AND " + str2;
                                    }
                                }
                            }

                            // Index 0 (全部) adds no filter. The item text is turned into conditions
                            // on the Tag column IIDAMT.
                            if (cBRange1.SelectedIndex != -1 && cBRange1.SelectedIndex != 0)
                            {
                                string str = "";
                                if (cBRange1.SelectedIndex == 1)
                                {
                                    // The first item "<100元" is cut at 元 and appended as is,
                                    // giving IIDAMT<100.
                                    str = cBRange1.Tag.ToString() + cBRange1.SelectedItem.ToString().Substring(0, cBRange1.SelectedItem.ToString().IndexOf("元"));
                                }
                                else if (cBRange1.SelectedIndex == 8)
                                {
                                    // The last item "≥100000元" drops the leading sign and the 元,
                                    // giving IIDAMT>=100000.
                                    str = cBRange1.Tag.ToString() + ">=" + cBRange1.SelectedItem.ToString().Substring(1, cBRange1.SelectedItem.ToString().IndexOf("元") - 1);
                                }
                                else
                                {
                                    // Middle items are a "low-high" pair. For example, "500-1000元"
                                    // gives IIDAMT>=500 AND IIDAMT<1000, so each band includes its
                                    // low end and excludes its high end.
                                    string rValue = cBRange1.SelectedItem.ToString().Substring(0, cBRange1.SelectedItem.ToString().IndexOf("元"));
                                    string[] r = rValue.Split('-');
                                    str = cBRange1.Tag.ToString() + ">=" + r[0] + " AND " +
                                        cBRange1.Tag.ToString() + "<" + r[1];
                                }
                                if (tempWhereStr == "")
                                {
                                    tempWhereStr = str;
                                }
                                else
                                {
                                    tempWhereStr = tempWhereStr + " AND " + str;
                                }
                            }

                            //机构查询
                            if (OrganCondition != null)
                            {
                                if (OrganCondition.Length > 0)
                                {
                                    // Each fragment is parenthesised and followed by OR. For
                                    // example, fragments A and B give ((A) OR(B) OR 1=2).
                                    string str3 = "(";
                                    for (int i = 0; i < OrganCondition.Length; i++)
                                    {
                                        string orgId = "(" + OrganCondition[i][0] + ")";
                                        str3 += orgId + " OR";
                                    }

                                    // The closing 1=2 is always false, so it only gives the
                                    // trailing OR a valid right-hand side.
                                    str3 += " 1=2)";

                                    if (tempWhereStr == "")
                                    {
                                        tempWhereStr = str3;
                                    }
                                    else
                                    {
                                        tempWhereStr = tempWhereStr + " AND " + str3;
                                    }
                                }
                            }
                        }
                        break;
                    case "btnQueryProd":
                        // Company is mandatory: no selection prompts and aborts, while index 0
                        // (all) adds no filter. With a real company, a product must be selected
                        // too, and index 0 (全部险种) means all products.
                        if (cBComp.SelectedIndex != -1)
                        {
                            if (cBComp.SelectedIndex != 0)
                            {
                                string str2 = cBComp.Tag.ToString() + " = '" +
                                    ((ComboxDataItem)cBComp.SelectedItem).StrValue + "'";
                                if (tempWhereStr == "")
                                {
                                    tempWhereStr = str2;
                                }
                                else
                                {
                                    tempWhereStr = tempWhereStr + " AND " + str2;
                                }

                                if (cBProd.SelectedIndex != -1)
                                {
                                    if (cBProd.SelectedIndex != 0)
                                    {
                                        string str1 = cBProd.Tag.ToString() + " = '" +
                                            ((ComboxDataItem)cBProd.SelectedItem).StrValue + "'";
                                        if (tempWhereStr == "")
                                        {
                                            tempWhereStr = str1;
                                        }
                                        else
                                        {
                                            tempWhereStr = tempWhereStr + " AND " + str1;
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("请选择险种！", "", MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("请选择公司！", "", MessageBoxButtons.OK);
                            return;
                        }


                        // The filter value is the selected index itself, so 实时单 filters IIDRECFLG
                        // = '1' and 手工单 filters '2'. Reordering the items changes the codes.
                        if (cBbillMode.SelectedIndex != -1)
                        {
                            if (cBbillMode.SelectedIndex != 0)
                            {
                                string str3 = cBbillMode.Tag.ToString() + " = '" +
                                    cBbillMode.SelectedIndex.ToString() + "'";
                                if (tempWhereStr == "")
                                {
                                    tempWhereStr = str3;
                                }
                                else
                                {
                                    tempWhereStr = tempWhereStr + " AND " + str3;
                                }
                            }
                        }

                        if (cBRange.SelectedIndex != -1)
                        {
                            if (cBRange.SelectedIndex != 0)
                            {
                                string str = "";
                                if (cBRange.SelectedIndex == 1)
                                {
                                    str = cBRange.Tag.ToString() + cBRange.SelectedItem.ToString().Substring(0, cBRange.SelectedItem.ToString().IndexOf("元"));
                                }
                                else if (cBRange.SelectedIndex == 8)
                                {
                                    str = cBRange.Tag.ToString() + ">=" + cBRange.SelectedItem.ToString().Substring(1, cBRange.SelectedItem.ToString().IndexOf("元") - 1);
                                }
                                else
                                {
                                    string rValue = cBRange.SelectedItem.ToString().Substring(0, cBRange.SelectedItem.ToString().IndexOf("元"));
                                    string[] r = rValue.Split('-');
                                    str = cBRange.Tag.ToString() + ">=" + r[0] + " AND " +
                                        cBRange.Tag.ToString() + "<" + r[1];
                                }
                                if (tempWhereStr == "")
                                {
                                    tempWhereStr = str;
                                }
                                else
                                {
                                    tempWhereStr = tempWhereStr + " AND " + str;
                                }
                            }
                        }

                        // The date span applies only when ticked. A start after the end aborts
                        // with a message before any query runs.
                        if (checkBox1.Checked == true)
                        { //检查起止时间
                            if (dateSpanUserControl6.ValidateDateSpan() == false)
                            {
                                MessageBox.Show("起始时间不应大于截止时间！");
                                return;
                            }
                            // The bounds are the control's StartDate and EndDate as text, joined
                            // with BETWEEN, which includes both ends.
                            string range = "(" + dateSpanUserControl6.Tag.ToString() + " between '" + dateSpanUserControl6.StartDate.ToString() + "' AND '" + dateSpanUserControl6.EndDate.ToString() + "')";
                            if (tempWhereStr == "")
                            {
                                tempWhereStr = range;
                            }
                            else
                            {
                                tempWhereStr = tempWhereStr + " AND " + range;
                            }
                        }
                        break;
                    default:
                        break;
                }

                // Replacing the stored filter here means paging after a validation abort still
                // uses the previous one.
                QueryWhereStr = tempWhereStr;

                // Passing the button as sender matters: btnFirstPage_Click treats a null sender as
                // the empty startup load.
                btnFirstPage_Click(sender, null);
            }
        }

        /// <summary>
        /// Counts the rows matching the filter, stores the count in AllRecordCount, and returns the
        /// number of pages, rounded up.
        /// </summary>
        private int GetPageCount(string wherestr)
        {
            int pageCount;
            double allpagecount = 0;

            string sql = "SELECT COUNT(*) FROM " + TM;
            DataSet ds;


            if (wherestr != "")
            {
                sql += " WHERE " + wherestr;
            }
            ds = DataOperate.RunSqlGetData1(sql, TM);
            this.AllRecordCount = int.Parse(ds.Tables[TM].Rows[0][0].ToString());

            // Example: 250 rows / 100 = 2.5, floored to 2, and since 2 < 2.5 the result is 3.
            // Exactly 300 rows gives 3 with no bump, and 0 rows gives 0 pages.
            allpagecount = AllRecordCount / PageRowCount;
            pageCount = Convert.ToInt32(Math.Floor(allpagecount));
            if (pageCount < allpagecount)
            {
                pageCount++;
            }
            return pageCount;
        }

        /// <summary>
        /// Fetches the page in PageNum. Page 1 reads the first rows in ascending key order and the
        /// last page reads the final rows in descending order. A middle page is reached by keyset
        /// stepping from an anchor row of the page now in ds. So moving between middle pages only
        /// works one step at a time from the previous fetch, and OldPageNum and SortStr must
        /// describe that fetch.
        /// </summary>
        private void PageQuery(string wherestr)
        {
            string sql = "";
            string jpWhere = "";
            int queryCount = PageRowCount;
            // Middle pages need an anchor row from the current page, so ds must hold the
            // neighbouring page.
            if ((PageNum > 1) && (PageNum < PageCount))
            {
                DataRow dr = null;
                // A page number not below the last one is treated as a step forward.
                if (PageNum >= OldPageNum)
                {
                    if (SortStr == " ASC ")
                    {
                        // The anchor is the largest key of the current page. In an ascending fetch
                        // that is the last row; in a descending fetch it is the first.
                        dr = ds.Tables[TM].Rows[(ds.Tables[TM].Rows.Count - 1)];
                    }
                    else
                    {
                        dr = ds.Tables[TM].Rows[0];
                    }
                    SortStr = " ASC ";
                    // The four OR clauses together select exactly the rows whose key (company,
                    // product, slip, province code) comes after the anchor. With ascending order
                    // and the row cap, that yields the next 100 rows.
                    jpWhere = "((IIDCORPNO >= '" + dr["IIDCORPNO"].ToString().Trim() +
                        "' AND IIDPRODNO >= '" + dr["IIDPRODNO"].ToString().Trim() +
                        "' AND IIDSLIPNO >= '" + dr["IIDSLIPNO"].ToString().Trim() +
                        "' AND IIDPROCOD > '" + dr["IIDPROCOD"].ToString().Trim() +
                        "') OR " +

                        "(IIDCORPNO >= '" + dr["IIDCORPNO"].ToString().Trim() +
                        "' AND IIDPRODNO >= '" + dr["IIDPRODNO"].ToString().Trim() +
                        "' AND IIDSLIPNO > '" + dr["IIDSLIPNO"].ToString().Trim() +
                        "') OR " +

                        "(IIDCORPNO >= '" + dr["IIDCORPNO"].ToString().Trim() +
                        "' AND IIDPRODNO > '" + dr["IIDPRODNO"].ToString().Trim() +
                        "') OR " +

                        "(IIDCORPNO > '" + dr["IIDCORPNO"].ToString().Trim() +
                        "'))";
                }
                else
                {
                    // Stepping back anchors on the smallest key of the current page and selects
                    // rows before it in descending order. The nearest 100 earlier rows come back
                    // reversed, and DispDataToGrid re-sorts them for display.
                    if (SortStr == " ASC ")
                    {
                        dr = ds.Tables[TM].Rows[0];
                    }
                    else
                    {
                        dr = ds.Tables[TM].Rows[(ds.Tables[TM].Rows.Count - 1)];
                    }
                    SortStr = " DESC ";
                    jpWhere = "((IIDCORPNO <= '" + dr["IIDCORPNO"].ToString().Trim() +
                        "' AND IIDPRODNO <= '" + dr["IIDPRODNO"].ToString().Trim() +
                        "' AND IIDSLIPNO <= '" + dr["IIDSLIPNO"].ToString().Trim() +
                        "' AND IIDPROCOD < '" + dr["IIDPROCOD"].ToString().Trim() +
                        "') OR" +

                        "(IIDCORPNO <= '" + dr["IIDCORPNO"].ToString().Trim() +
                        "' AND IIDPRODNO <= '" + dr["IIDPRODNO"].ToString().Trim() +
                        "' AND IIDSLIPNO < '" + dr["IIDSLIPNO"].ToString().Trim() +
                        "') OR " +

                        "(IIDCORPNO <= '" + dr["IIDCORPNO"].ToString().Trim() +
                        "' AND IIDPRODNO < '" + dr["IIDPRODNO"].ToString().Trim() +
                        "') OR " +

                        "(IIDCORPNO < '" + dr["IIDCORPNO"].ToString().Trim() +
                        "'))";
                }
            }
            else
            {
                // Page 1 reads from the top in ascending order. Any other page outside the middle
                // range is the last page, read from the bottom in descending order.
                if (PageNum == 1)
                {
                    SortStr = " ASC ";
                }
                else
                {
                    SortStr = " DESC ";
                    // The last page holds the remainder. For example, 250 rows gives 250 - 2*100 =
                    // 50 rows; at exactly 300 the remainder is 0, so a full 100 is read instead.
                    queryCount = Convert.ToInt32(AllRecordCount - ((PageNum - 1) * PageRowCount));
                    if (queryCount == 0)
                    {
                        queryCount = PageRowCount;
                    }
                }
            }

            // The keyset condition and the user's filter are joined with AND only when both exist.
            if (jpWhere.Trim() != "" && wherestr.Trim() != "")
            {
                jpWhere = jpWhere + " AND " + wherestr;
            }
            else
            {
                jpWhere += wherestr;
            }

            if (jpWhere.Trim() != "")
            {
                wherestr = " WHERE " + jpWhere;
            }
            // The filtered rows are wrapped in a derived table aliased with the table name, then
            // ordered by the four key columns in SortStr's direction.
            sql = "SELECT * FROM (SELECT * FROM " + TM +
                wherestr +
                ") AS " + TM + " ORDER BY IIDCORPNO" + SortStr + ",IIDPRODNO" +
                SortStr + ",IIDSLIPNO" + SortStr + ",IIDPROCOD" + SortStr;


            // The full result for export is read only with page 1 and before the cap is set, so
            // dsAll keeps every matching row until the next first-page load.
            if (PageNum == 1)
            {
                this.dsAll = DataOperate.RunSqlGetData1(sql, TM);
            }
            // set rowcount caps the next statement's rows at queryCount; resetting it to 0
            // afterwards lifts the cap, so later queries on the same connection are not cut short.
            DataOperate.RunSql("set rowcount " + queryCount.ToString());
            ds = DataOperate.RunSqlGetData1(sql, TM);
            DataOperate.RunSql("set rowcount 0");

            // Recorded after the fetch so the next PageQuery can tell which direction the user
            // moved.
            OldPageNum = PageNum;
            DispDataToGrid();
        }

        #region IChildForm 成员

        /// <summary>
        /// Forwards the shell's Save command to the open detail window, if any, and reports 1
        /// either way.
        /// </summary>
        int IChildForm.Save(object item)
        {
            if (Display.DisplayRef != null)
            {
                Display.DisplayRef.SaveData();
            }
            return 1;
        }

        #endregion

        /// <summary>
        /// Opens the detail window on the double-clicked record. Writes are allowed only outside
        /// server hours 8 to 16, except for level 01 users.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count <= 0)
            {
                return;
            }

            // The bound row is mapped back to its position in the fetched table, because the grid
            // may show a re-sorted view whose row order differs from ds.
            int rowIndex = ds.Tables[TM].Rows.IndexOf(((DataRowView)dataGridView1.SelectedRows[0].DataBoundItem).Row);
            // A closed window is reused: it is handed the result set and the clock rule again.
            Display dispInfo = Display.DisplayRef;
            if (dispInfo == null)
            {
                dispInfo = new Display();
            }
            else
            {
                dispInfo.Activate();
            }
            dispInfo.Ds = ds;
            // The hour comes from the server clock, not the client. For example, a level 02 user
            // at 9:00 gets a read-only window, while the same user at 17:00 can save.
            int time = dataOperator.GetServerDateTime().Hour;
            if (8 <= time && time < 17 && user.LevelID != "01")
            {
                dispInfo.saveable = false;
            }
            else
            {
                dispInfo.saveable = true;
            }

            // The detail window receives the row index within ds, so it must be given ds before
            // this call.
            dispInfo.SetDispIndex(rowIndex, base.User.LevelID, base.User.RightList);
            dispInfo.ShowDialog();
        }

        /// <summary>
        /// Closes the shared detail window so it does not outlive this form.
        /// </summary>
        private void InsuranceManaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Display.DisplayRef != null)
            {
                Display.DisplayRef.Close();
            }

        }

        /// <summary>
        /// Appends the user's scope to the stored filter, counts the pages, and loads page 1. A
        /// null sender is the startup load: the filter is overwritten with 1=2, so the grid starts
        /// with no rows and zero pages.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            this.GetUserWhere(ref QueryWhereStr);
            if (sender == null)
            {
                QueryWhereStr = " 1=2";
            }

            // The count must run before PageQuery, because the last-page arithmetic and the page
            // bar read AllRecordCount and PageCount.
            PageCount = GetPageCount(QueryWhereStr);
            tBPageCount.Text = PageCount.ToString();

            PageNum = 1;
            tBPageNum.Text = PageNum.ToString();
            PageQuery(QueryWhereStr);

        }

        /// <summary>
        /// Does nothing on page 1. Otherwise it steps back one page, which PageQuery treats as a
        /// backward keyset move.
        /// </summary>
        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            if (PageNum > 1)
            {
                PageNum--;
                tBPageNum.Text = PageNum.ToString();
                PageQuery(QueryWhereStr);
            }
        }

        /// <summary>
        /// Does nothing on the last page, so PageQuery never gets a number past PageCount from this
        /// button.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            if (PageNum < PageCount)
            {
                PageNum++;
                tBPageNum.Text = PageNum.ToString();
                PageQuery(QueryWhereStr);
            }
        }

        /// <summary>
        /// Jumps straight to the last page. It needs no anchor, because PageQuery reads the
        /// remainder from the bottom of the descending order.
        /// </summary>
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            PageNum = PageCount;
            tBPageNum.Text = PageNum.ToString();
            PageQuery(QueryWhereStr);
        }

        /// <summary>
        /// A null sender makes the first-page load return no rows, so opening the form runs no real
        /// query.
        /// </summary>
        private void InsuranceManaForm_Load(object sender, EventArgs e)
        {
            btnFirstPage_Click(null, null);
        }

        /// <summary>
        /// Refills the matching product combo whenever a company combo changes. For the "all
        /// companies" item the product list is left empty. Otherwise index 0 is 全部险种 with an empty
        /// value, followed by the company's products from the IPD table as "[code]name".
        /// </summary>
        private void cBComp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox comboBox = sender as ComboBox;
                string name = comboBox.Name;
                switch (name)
                {
                    case "cBComp":
                        cBProd.Items.Clear();
                        ComboxDataItem itemComp = (ComboxDataItem)cBComp.SelectedItem;
                        // The selected item is cast without a null check, so this handler expects
                        // a selection to exist whenever the index changes.
                        if (itemComp.StrValue != "")
                        {
                            cBProd.Items.Add(new ComboxDataItem("全部险种", ""));

                            DataSet dsIPD = DataOperate.RunSqlGetData("IPD",
                                "IPDCORPNO = '" + itemComp.StrValue + "'");
                            for (int k = 0; k < dsIPD.Tables["IPD"].Rows.Count; k++)
                            {
                                string priStrId = dsIPD.Tables["IPD"].Rows[k]["IPDPRODNO"].ToString().Trim();
                                string priStrValue = "[" + priStrId + "]" + dsIPD.Tables["IPD"].Rows[k]["IPDNAME"].ToString().Trim();
                                ComboxDataItem priItem = new ComboxDataItem(priStrValue, priStrId);
                                cBProd.Items.Add(priItem);
                            }
                        }
                        break;
                    case "cBComp1":
                        cBProd1.Items.Clear();
                        ComboxDataItem itemComp1 = (ComboxDataItem)cBComp1.SelectedItem;
                        if (itemComp1.StrValue != "")
                        {
                            cBProd1.Items.Add(new ComboxDataItem("全部险种", ""));

                            DataSet dsIPD1 = DataOperate.RunSqlGetData("IPD",
                                "IPDCORPNO = '" + itemComp1.StrValue + "'");
                            for (int k = 0; k < dsIPD1.Tables["IPD"].Rows.Count; k++)
                            {
                                string priStrId = dsIPD1.Tables["IPD"].Rows[k]["IPDPRODNO"].ToString().Trim();
                                string priStrValue = "[" + priStrId + "]" + dsIPD1.Tables["IPD"].Rows[k]["IPDNAME"].ToString().Trim();
                                ComboxDataItem priItem = new ComboxDataItem(priStrValue, priStrId);
                                cBProd1.Items.Add(priItem);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Exports the full result (dsAll, not just the page) as an Excel-styled HTML table. It
        /// refuses more than 10000 rows.
        /// </summary>
        private void btnsavebill_Click(object sender, EventArgs e)
        {
            int i = dsAll.Tables[TM].Rows.Count;
            if (i > 10000)
            { //条数太大无法保存
                MessageBox.Show("保存数据量过大，请缩小查询范围", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                saveFileDialog.Filter = "html files (*.htm)|*.htm|excel files(*.xls)|*.xls|All files (*.*)|*.*";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Title = "保存保单查询结果";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (saveFileDialog.FileName.Trim() != "")
                    {
                        // The file is created or overwritten in UTF-8, matching the charset
                        // declared in the HTML head. The finally block closes the writer even if
                        // building the HTML throws.
                        StreamWriter ReportFile = new StreamWriter(saveFileDialog.FileName, false, Encoding.UTF8);
                        try
                        {
                            ReportFile.Write(GetHtmlString());
                        }
                        finally
                        {
                            ReportFile.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an HTML page that Excel can open. It has a fixed header row, and each dsAll row
        /// follows as one table row, with cells taken by column position. An empty result returns
        /// an empty string, so the save writes an empty file.
        /// </summary>
        public string GetHtmlString()
        {
            if (dsAll.Tables[TM].Rows.Count == 0)
            {
                return "";
            }

            // Rows are read from a copy of dsAll.
            DataSet ds1 = dsAll.Copy();
            string strs = @"
                            <html xmlns:o='urn:schemas-microsoft-com:office:office'
                            xmlns:x='urn:schemas-microsoft-com:office:excel'
                            xmlns='http://www.w3.org/TR/REC-html40'>

                            <head>
                            <meta http-equiv=Content-Type content='text/html; charset=utf-8'>
                            <meta name=ProgId content=Excel.Sheet>
                            <meta name=Generator content='Microsoft Excel 11'>
                            <link rel=File-List href='Page.files/filelist.xml'>
                            <style id='261_Styles'>
                            <!--table
	                            {mso-displayed-decimal-separator:'\.';
	                            mso-displayed-thousand-separator:'\,';}
                            .font5261
	                            {color:windowtext;
	                            font-size:9.0pt;
	                            font-weight:400;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:宋体;
	                            mso-generic-font-family:auto;
	                            mso-font-charset:134;}
                            .font6261
	                            {color:windowtext;
	                            font-size:12.0pt;
	                            font-weight:400;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:'Times New Roman', serif;
	                            mso-font-charset:0;}
                            .font7261
	                            {color:windowtext;
	                            font-size:12.0pt;
	                            font-weight:700;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:宋体;
	                            mso-generic-font-family:auto;
	                            mso-font-charset:134;}
                            .font8261
	                            {color:windowtext;
	                            font-size:12.0pt;
	                            font-weight:700;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:'Times New Roman', serif;
	                            mso-font-charset:0;}
                            .xl25261
	                            {padding-top:1px;
	                            padding-right:1px;
	                            padding-left:1px;
	                            mso-ignore:padding;
	                            color:windowtext;
	                            font-size:12.0pt;
	                            font-weight:400;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:宋体;
	                            mso-generic-font-family:auto;
	                            mso-font-charset:134;
	                            mso-number-format:General;
	                            text-align:general;
	                            vertical-align:bottom;
	                            border:.5pt solid windowtext;
	                            mso-background-source:auto;
	                            mso-pattern:auto;     
	                            white-space:nowrap;}
                            .xl34261
	                            {padding-top:1px;
	                            padding-right:1px;
	                            padding-left:1px;
	                            mso-ignore:padding;
	                            color:windowtext;
	                            font-size:12.0pt;
	                            font-weight:700;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:宋体;
	                            mso-generic-font-family:auto;
	                            mso-font-charset:134;
	                            mso-number-format:General;
	                            text-align:center;
	                            vertical-align:middle;
	                            border-top:.5pt solid windowtext;
	                            border-right:none;
	                            border-bottom:none;
	                            border-left:.5pt solid windowtext;
	                            mso-background-source:auto;
	                            mso-pattern:auto;
	                            white-space:normal;}
                            .xl40261
	                            {padding-top:1px;
	                            padding-right:1px;
	                            padding-left:1px;
	                            mso-ignore:padding;
	                            color:windowtext;
	                            font-size:12.0pt;
	                            font-weight:700;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:宋体;
	                            mso-generic-font-family:auto;
	                            mso-font-charset:134;
	                            mso-number-format:General;
	                            text-align:center;
	                            vertical-align:bottom;
	                            border-top:.5pt solid windowtext;
	                            border-right:none;
	                            border-bottom:.5pt solid windowtext;
	                            border-left:.5pt solid windowtext;
	                            mso-background-source:auto;
	                            mso-pattern:auto;
	                            white-space:nowrap;}
                            .xl43261
	                            {padding-top:1px;
	                            padding-right:1px;
	                            padding-left:1px;
	                            mso-ignore:padding;
	                            color:windowtext;
	                            font-size:11.0pt;
	                            font-weight:700;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:宋体;
	                            mso-generic-font-family:auto;
	                            mso-font-charset:134;
	                            mso-number-format:General;
	                            text-align:center;
	                            vertical-align:middle;
	                            border:.5pt solid windowtext;
	                            mso-background-source:auto;
	                            mso-pattern:auto;
	                            white-space:nowrap;}
                            ruby
	                            {ruby-align:left;}
                            rt
	                            {color:windowtext;
	                            font-size:9.0pt;
	                            font-weight:400;
	                            font-style:normal;
	                            text-decoration:none;
	                            font-family:宋体;
	                            mso-generic-font-family:auto;
	                            mso-font-charset:134;
	                            mso-char-type:none;}
                            -->
                            </style>
                            </head>

                            <body>
                            <!--[if !excel]>　　<![endif]-->
                            <!--下列信息由 Microsoft Office Excel 的“发布为网页”向导生成。-->
                            <!--如果同一条目从 Excel 中重新发布，则所有位于 DIV 标记之间的信息均将被替换。-->
                            <!----------------------------->
                            <!--“从 EXCEL 发布网页”向导开始-->
                            <!----------------------------->

                            <div id='保单查询结果保存' align=center x:publishsource='Excel'>

                            <table x:str border=0 cellpadding=0 cellspacing=0 width=989 style='border-collapse:
                             collapse'>
                             <col width=47 style='mso-width-source:userset;mso-width-alt:1504;width:35pt'>
                             <col width=58 style='mso-width-source:userset;mso-width-alt:1856;width:44pt'>
                             <col width=46 style='mso-width-source:userset;mso-width-alt:1472;width:35pt'>
                             <col width=51 span=2 style='mso-width-source:userset;mso-width-alt:1632;
                             width:38pt'>
                             <col width=47 style='mso-width-source:userset;mso-width-alt:1504;width:35pt'>
                             <col width=52 style='mso-width-source:userset;mso-width-alt:1664;width:39pt'>
                             <col width=47 style='mso-width-source:userset;mso-width-alt:1504;width:35pt'>
                             <col width=45 span=2 style='mso-width-source:userset;mso-width-alt:1440;
                             width:34pt'>
                             <col width=47 span=5 style='mso-width-source:userset;mso-width-alt:1504;
                             width:35pt'>
                             <col width=44 span=4 style='mso-width-source:userset;mso-width-alt:1408;
                             width:33pt'>
                             <col width=46 style='mso-width-source:userset;mso-width-alt:1472;width:35pt'>
                             <col width=43 style='mso-width-source:userset;mso-width-alt:1376;width:32pt'>
                             <tr height=50 style='mso-height-source:userset;height:26.25pt'>
                  <td colspan=2 class=xl43261 style='border-right:.5pt solid black;border-bottom:.5pt solid black' >公司代码</td>
                  <td colspan=2 class=xl43261 style='border-right:.5pt solid black;border-left:none;border-bottom:.5pt solid black'>产品代码</td>
                  <td colspan=4 class=xl43261 style='border-right:.5pt solid black;border-left: none'>保单号</td>
                  <td colspan=2 class=xl43261 style='border-right:.5pt solid black;border-left: none'>代理省市代码</td>
                  <td class=xl43261 style='border-left:none'>地区码</td>
                  <td colspan=4 class=xl43261 style='border-right:.5pt solid black;border-left: none' >平台流水号</td>
                  <td colspan=2 class=xl43261 style='border-right:.5pt solid black;border-left: none' >受理日期</td>
                  <td colspan=4 class=xl43261 style='border-left:none' >投保单号</td>
                  <td class=xl43261 style='border-left:none' >对方产品代码</td>
                  <td class=xl43261 style='border-left:none' >保单状态</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >投保人证件类别</td>
                  <td colspan=4 class=xl43261 style='border-left:none' >投保人证件号码</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >投保人名称</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >投保人被保人关系</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >被保人证件类别</td>
                  <td colspan=4 class=xl43261 style='border-left:none' >被保人证件号码</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >被保险人名称</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >保费</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >保额</td>
                  <td class=xl43261 style='border-left:none' >缴费方式</td>
                  <td class=xl43261 style='border-left:none' >产品类型</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >缴费期限</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >投保日期</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >保单到期日</td>
                  <td colspan=4 class=xl43261 style='border-left:none' >签约银行账号</td>
                  <td class=xl43261 style='border-left:none' >受理行号</td>
                  <td class=xl43261 style='border-left:none' >受理柜员号</td>
                  <td colspan=3 class=xl43261 style='border-left:none' >业务员代码</td>
                  <td colspan=2 class=xl43261 style='border-left:none' >手续费</td>
                  <td class=xl43261 style='border-left:none' >公司类型</td>
                  <td class=xl43261 style='border-left:none' >投保份数</td>
                  <td class=xl43261 style='border-left:none' >保单录入方式</td>
                 </tr>";
            // Cells are built by appending to one string per value, so export time grows quickly
            // with the row count. The 10000-row limit in btnsavebill_Click bounds it.
            for (int i = 0; i < ds1.Tables[TM].Rows.Count; i++)
            {
                strs = strs + "<tr height=19 style='mso-height-source:userset;height:16.25pt'>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][0].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][1].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=4 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][2].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][3].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][4].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=4 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][5].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][6].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=4 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][7].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][8].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][9].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][10].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=4 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][11].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][12].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][13].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][14].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=4 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][15].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][16].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][17].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][18].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][19].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][20].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][21].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][22].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][23].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=4 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][24].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][25].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][26].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=3 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][27].ToString().Trim() + "</td>";
                strs = strs + "<td colspan=2 class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][28].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][30].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][31].ToString().Trim() + "</td>";
                strs = strs + "<td class=xl25260 style='border-left:none;border-right:.5pt solid black;border-bottom:.5pt solid black' >" + ds1.Tables[TM].Rows[i][32].ToString().Trim() + "</td>";
                strs = strs + " </tr>";
            }
            // Closes the table, the wrapper div and the document started in the opening literal.
            strs = strs + @" <![endif]>
            </table>

            </div>


            <!----------------------------->
            <!--“从 EXCEL 发布网页”向导结束-->
            <!----------------------------->
            </body>

            </html>
                            ";
            return strs;
        }

        /// <summary>
        /// Writes dsAll to an .xls file through Excel automation. It puts a bold header row from
        /// exlColNames, removes the columns the grid hid, stores each value in a cell, auto-fits
        /// the columns, freezes the header row and saves. The finally block releases the sheet,
        /// book and application in that order whether or not saving succeeds.
        /// </summary>
        public void SaveResult(string fileName)
        {
            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Microsoft.Office.Interop.Excel.Workbook xlBook = null;
            Microsoft.Office.Interop.Excel.Worksheet xlSheet = null;
            int recCount;
            int colCount;
            try
            {
                if (dsAll.Tables[TM].Rows.Count == 0)
                {
                    return;
                }
                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                xlApp.Visible = false;
                if (xlApp == null)
                {
                    MessageBox.Show("EXCEL无法启动！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                xlBook = xlApp.Application.Workbooks.Add(true);

                recCount = dsAll.Tables[TM].Rows.Count;
                xlSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlBook.Worksheets[1];

                // Headers are written for every configured column, one per exlColNames entry,
                // starting at column 1 of row 1.
                for (colCount = 0; colCount < exlColNames.Length; colCount++)
                {
                    xlApp.Cells[1, (colCount + 1)] = exlColNames[colCount];
                    Microsoft.Office.Interop.Excel.Range headerRange = ((Microsoft.Office.Interop.Excel.Range)xlApp.Cells[1, (colCount + 1)]);
                    headerRange.HorizontalAlignment = 3;
                    headerRange.Font.Bold = true;
                    headerRange.RowHeight = 24;
                }
                xlApp.DisplayAlerts = false;
                xlApp.AlertBeforeOverwriting = false;

                // Hidden columns are removed from a copy, so dsAll stays intact for later exports
                // and paging.
                DataSet ds1 = dsAll.Copy();
                //删除不可见列
                for (colCount = 0; colCount < hiddenColumnBits.Length; colCount++)
                {
                    if (hiddenColumnBits[colCount] == 1)
                    {
                        // Columns are removed by the grid column's bound field name. Because this
                        // uses hiddenColumnBits from the last display, DispDataToGrid must have
                        // run first.
                        ds1.Tables[TM].Columns.Remove(dataGridView1.Columns[colCount].DataPropertyName);
                    }
                }

                for (recCount = 0; recCount < ds1.Tables[TM].Rows.Count; recCount++)
                {
                    for (colCount = 0; colCount < ds1.Tables[TM].Columns.Count; colCount++)
                    {
                        // String values get a leading apostrophe so Excel keeps them as text. For
                        // example, a code 00123 keeps its leading zeros instead of becoming the
                        // number 123.
                        if (ds1.Tables[TM].Rows[recCount][colCount].GetType() == typeof(string))
                        {
                            xlApp.Cells[recCount + 2, colCount + 1] = "'" + ds1.Tables[TM].Rows[recCount][colCount].ToString();
                        }
                        else
                        {
                            xlApp.Cells[recCount + 2, colCount + 1] = ds1.Tables[TM].Rows[recCount][colCount].ToString();
                        }
                    }
                }

                // Auto-fits each written column after all values are in place, so widths reflect
                // the data.
                for (int i = 0; i < ds1.Tables[TM].Columns.Count; i++)
                {
                    Microsoft.Office.Interop.Excel.Range colRange = (Microsoft.Office.Interop.Excel.Range)xlApp.Cells[System.Reflection.Missing.Value, i + 1];
                    colRange.EntireColumn.AutoFit();
                }
                // Splitting at row 1 and freezing keeps the header row visible while scrolling.
                xlSheet.Application.ActiveWindow.SplitRow = 1;
                xlSheet.Application.ActiveWindow.FreezePanes = true;
                xlBook.SaveAs(fileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel7,
                    System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, 
                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    System.Reflection.Missing.Value, System.Reflection.Missing.Value);


                MessageBox.Show("保存成功", "", MessageBoxButtons.OK);
            }
            finally
            {
                // Releases in child-to-parent order. The book is closed without saving again and
                // Excel is quit, so no hidden Excel process is left holding the workbook.
                if (xlSheet != null)
                {
                    ReleaseCom(xlSheet);
                    xlSheet = null;
                }

                if (xlBook != null)
                {
                    xlBook.Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                    ReleaseCom(xlBook);
                    xlBook = null;
                }

                if (xlApp != null)
                {
                    xlApp.Quit();
                    ReleaseCom(xlApp);
                    xlApp = null;
                }

                // Forces a collection so any remaining runtime wrappers around the Excel objects
                // are finalised.
                GC.Collect();
            }
        }

        /// <summary>
        /// Drops this runtime's reference to a COM object and swallows any error, so cleanup in
        /// SaveResult continues for the remaining objects.
        /// </summary>
        private static void ReleaseCom(Object o)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            }
            catch { }
            finally { o = null; }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The insurance date span is editable only while its checkbox is ticked; btnQueryClick
            // ignores it when unticked.
            this.dateSpanUserControl6.Enabled = this.checkBox1.Checked;
        }
        /// <summary>
        /// 机构查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrganList1_Click(object sender, EventArgs e)
        {
            string name = "";
            // The organ list is fetched only on the first click and cached in AllOrgan for the
            // form's lifetime.
            if (AllOrgan.Count == 0)
            {//需要获取所有机构信息
                AllOrgan = new List<OrganItem>();

                // The load depth is the user's level plus 2, capped at 5, then written as two
                // digits. For example, level "02" loads "04", and level "04" gives 6, which is
                // capped to "05".
                int orgLength = int.Parse(user.LevelID);
                orgLength += 2;
                if (orgLength > 5)
                    orgLength = 5;

                string loadLevel = "0" + orgLength.ToString().Trim();
                DataSet dsOrgan = dataOperator.GetOrganList(user.OrganID, loadLevel);
                for (int i = 0; i < dsOrgan.Tables[0].Rows.Count; i++)
                {
                    // The display name is the stored name up to any '[', plus the first four
                    // characters of ORGID in brackets, with '*' shown as '9'.
                    name = dsOrgan.Tables[0].Rows[i]["ORGNAME"].ToString().Split('[')[0];
                    name = name + "[" + dsOrgan.Tables[0].Rows[i]["ORGID"].ToString().Trim().Substring(0, 4).Replace('*', '9') + "]";

                    OrganItem organ = new OrganItem(dsOrgan.Tables[0].Rows[i]["ORGID"].ToString(),
                        name, dsOrgan.Tables[0].Rows[i]["SQLCONDITION"].ToString(),
                        dsOrgan.Tables[0].Rows[i]["ORGLEVEL"].ToString(),
                        int.Parse(dsOrgan.Tables[0].Rows[i]["ORDERID"].ToString()));
                    AllOrgan.Add(organ);
                }
            }

            //弹出窗口
            NewOrganListForm1 form = new NewOrganListForm1(this, AllOrgan, SelectedOrgan,
                reportOrganLevelID);
            // The picker is modal and receives this form together with the shared organ lists, so
            // the query waits until it closes.
            form.ShowDialog();
        }
    }
}
