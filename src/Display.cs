/*
 * Shows one row of a caller-supplied DataSet in mostly disabled fields, lets the user edit only
 * the agent code and the loan fields, and writes those edits back to the database. The caller sets
 * Ds and then calls SetDispIndex. That call first offers any pending edits of the previous row
 * through SaveData, then DispSelRow fills the controls from the row and from lookups of the
 * company, the product, the two customer records and the loan record. Edits set the two modified
 * flags through SelectChanged. SaveIID and SaveIAI turn those flags into at most one row each,
 * which SaveData stores after a Yes prompt. The static DisplayRef holds the latest instance until
 * that form is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using SOLMEREN.B2I.CommonLib;
using SOLMEREN.B2I.Log;

namespace SOLMEREN.B2I
{
    public class Display : Form
    {
        /// <summary>
        /// Name of the table read from Ds and of the table in dsSaveIID, so the two share one
        /// column layout.
        /// </summary>
        private string TM = Tablename.IID;

        /// <summary>
        /// Set by SelectChanged and cleared by DispSelRow, SaveIID and SaveIAI; they decide whether
        /// SaveData has anything to store.
        /// </summary>
        private bool ifModifyIID = false;
        private bool ifModifyIAI = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Must hold a table named TM before SetDispIndex is called; while it is null, SetDispIndex
        /// returns without showing anything.
        /// </summary>
        public DataSet Ds = null;
        /// <summary>
        /// When false, SaveData drops pending rows without asking and btnSave_Click only shows a
        /// message.
        /// </summary>
        public bool saveable = true;

        public static Display DisplayRef = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Cleared whichever instance it currently holds.
            DisplayRef = null;
            base.Dispose(disposing);
        }



        /// <summary>
        /// Only tB_IIDAGENTNO, the tB_IAI text boxes and the two cB_IAI combos are enabled and
        /// wired to SelectChanged. Every other data field is disabled, so the form can change only
        /// those fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.cB_IAIRIMIND = new System.Windows.Forms.ComboBox();
            this.cB_IAIDOUSLIP = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.tB_IAIBARGAINNO2 = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.tB_IAIBARGAINNO1 = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.tB_IAIMANAGERNAME = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.cB_ICMWKCODE2 = new System.Windows.Forms.ComboBox();
            this.cB_ICMSEX2 = new System.Windows.Forms.ComboBox();
            this.cB_ICMWKCODE1 = new System.Windows.Forms.ComboBox();
            this.cB_ICMSEX1 = new System.Windows.Forms.ComboBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.cb_IIDMOD = new System.Windows.Forms.ComboBox();
            this.cb_IIDSTATUS = new System.Windows.Forms.ComboBox();
            this.cb_IIDRELAT = new System.Windows.Forms.ComboBox();
            this.cb_IIDCERTYP2 = new System.Windows.Forms.ComboBox();
            this.cb_IIDCERTYP1 = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.tB_IIDAGENTNO = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.tB_IIDAMT = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.tB_IIDCITYNO = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.tB_IIDTLID = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.tB_IIDBRNO = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.tB_IIDPROCOD = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.tB_IIDSIGNNO = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.tB_IIDEXPDATE = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.tB_IIDNUMS = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tB_IIDBILAMT = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tB_IIDENDDATE = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tB_BEGINDATE = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tB_IIDDATE = new System.Windows.Forms.TextBox();
            this.tB_ICMTEL22 = new System.Windows.Forms.TextBox();
            this.tB_ICMTEL12 = new System.Windows.Forms.TextBox();
            this.tB_ICMPOSTCODE2 = new System.Windows.Forms.TextBox();
            this.tB_ICMADDR2 = new System.Windows.Forms.TextBox();
            this.tB_IIDCERNO2 = new System.Windows.Forms.TextBox();
            this.tB_ICMBTHDATE2 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.tB_IIDNAME2 = new System.Windows.Forms.TextBox();
            this.tB_ICMTEL21 = new System.Windows.Forms.TextBox();
            this.tB_ICMTEL11 = new System.Windows.Forms.TextBox();
            this.tB_ICMPOSTCODE1 = new System.Windows.Forms.TextBox();
            this.tB_ICMADDR1 = new System.Windows.Forms.TextBox();
            this.tB_IIDCERNO1 = new System.Windows.Forms.TextBox();
            this.tB_ICMBTHDATE1 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tB_IIDNAME1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tB_IIDPRODNO = new System.Windows.Forms.TextBox();
            this.tB_IIDCORPNO = new System.Windows.Forms.TextBox();
            this.tB_IIDSLIPNO = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelContent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelContent.Controls.Add(this.btnSave);
            this.panelContent.Controls.Add(this.cB_IAIRIMIND);
            this.panelContent.Controls.Add(this.cB_IAIDOUSLIP);
            this.panelContent.Controls.Add(this.label52);
            this.panelContent.Controls.Add(this.label54);
            this.panelContent.Controls.Add(this.label56);
            this.panelContent.Controls.Add(this.tB_IAIBARGAINNO2);
            this.panelContent.Controls.Add(this.label57);
            this.panelContent.Controls.Add(this.tB_IAIBARGAINNO1);
            this.panelContent.Controls.Add(this.label58);
            this.panelContent.Controls.Add(this.tB_IAIMANAGERNAME);
            this.panelContent.Controls.Add(this.label55);
            this.panelContent.Controls.Add(this.cB_ICMWKCODE2);
            this.panelContent.Controls.Add(this.cB_ICMSEX2);
            this.panelContent.Controls.Add(this.cB_ICMWKCODE1);
            this.panelContent.Controls.Add(this.cB_ICMSEX1);
            this.panelContent.Controls.Add(this.btnTest);
            this.panelContent.Controls.Add(this.cb_IIDMOD);
            this.panelContent.Controls.Add(this.cb_IIDSTATUS);
            this.panelContent.Controls.Add(this.cb_IIDRELAT);
            this.panelContent.Controls.Add(this.cb_IIDCERTYP2);
            this.panelContent.Controls.Add(this.cb_IIDCERTYP1);
            this.panelContent.Controls.Add(this.label51);
            this.panelContent.Controls.Add(this.tB_IIDAGENTNO);
            this.panelContent.Controls.Add(this.label49);
            this.panelContent.Controls.Add(this.tB_IIDAMT);
            this.panelContent.Controls.Add(this.label50);
            this.panelContent.Controls.Add(this.tB_IIDCITYNO);
            this.panelContent.Controls.Add(this.label47);
            this.panelContent.Controls.Add(this.tB_IIDTLID);
            this.panelContent.Controls.Add(this.label48);
            this.panelContent.Controls.Add(this.tB_IIDBRNO);
            this.panelContent.Controls.Add(this.label46);
            this.panelContent.Controls.Add(this.tB_IIDPROCOD);
            this.panelContent.Controls.Add(this.label45);
            this.panelContent.Controls.Add(this.tB_IIDSIGNNO);
            this.panelContent.Controls.Add(this.label44);
            this.panelContent.Controls.Add(this.textBox22);
            this.panelContent.Controls.Add(this.label43);
            this.panelContent.Controls.Add(this.tB_IIDEXPDATE);
            this.panelContent.Controls.Add(this.label42);
            this.panelContent.Controls.Add(this.label41);
            this.panelContent.Controls.Add(this.tB_IIDNUMS);
            this.panelContent.Controls.Add(this.label40);
            this.panelContent.Controls.Add(this.tB_IIDBILAMT);
            this.panelContent.Controls.Add(this.label39);
            this.panelContent.Controls.Add(this.tB_IIDENDDATE);
            this.panelContent.Controls.Add(this.label38);
            this.panelContent.Controls.Add(this.tB_BEGINDATE);
            this.panelContent.Controls.Add(this.label37);
            this.panelContent.Controls.Add(this.tB_IIDDATE);
            this.panelContent.Controls.Add(this.tB_ICMTEL22);
            this.panelContent.Controls.Add(this.tB_ICMTEL12);
            this.panelContent.Controls.Add(this.tB_ICMPOSTCODE2);
            this.panelContent.Controls.Add(this.tB_ICMADDR2);
            this.panelContent.Controls.Add(this.tB_IIDCERNO2);
            this.panelContent.Controls.Add(this.tB_ICMBTHDATE2);
            this.panelContent.Controls.Add(this.label27);
            this.panelContent.Controls.Add(this.label28);
            this.panelContent.Controls.Add(this.label29);
            this.panelContent.Controls.Add(this.label30);
            this.panelContent.Controls.Add(this.label31);
            this.panelContent.Controls.Add(this.label32);
            this.panelContent.Controls.Add(this.label33);
            this.panelContent.Controls.Add(this.label34);
            this.panelContent.Controls.Add(this.label35);
            this.panelContent.Controls.Add(this.label36);
            this.panelContent.Controls.Add(this.tB_IIDNAME2);
            this.panelContent.Controls.Add(this.tB_ICMTEL21);
            this.panelContent.Controls.Add(this.tB_ICMTEL11);
            this.panelContent.Controls.Add(this.tB_ICMPOSTCODE1);
            this.panelContent.Controls.Add(this.tB_ICMADDR1);
            this.panelContent.Controls.Add(this.tB_IIDCERNO1);
            this.panelContent.Controls.Add(this.tB_ICMBTHDATE1);
            this.panelContent.Controls.Add(this.label26);
            this.panelContent.Controls.Add(this.label25);
            this.panelContent.Controls.Add(this.label24);
            this.panelContent.Controls.Add(this.label23);
            this.panelContent.Controls.Add(this.label22);
            this.panelContent.Controls.Add(this.label21);
            this.panelContent.Controls.Add(this.label20);
            this.panelContent.Controls.Add(this.label19);
            this.panelContent.Controls.Add(this.label18);
            this.panelContent.Controls.Add(this.label17);
            this.panelContent.Controls.Add(this.label16);
            this.panelContent.Controls.Add(this.label15);
            this.panelContent.Controls.Add(this.label14);
            this.panelContent.Controls.Add(this.label13);
            this.panelContent.Controls.Add(this.tB_IIDNAME1);
            this.panelContent.Controls.Add(this.label12);
            this.panelContent.Controls.Add(this.tB_IIDPRODNO);
            this.panelContent.Controls.Add(this.tB_IIDCORPNO);
            this.panelContent.Controls.Add(this.tB_IIDSLIPNO);
            this.panelContent.Controls.Add(this.label11);
            this.panelContent.Controls.Add(this.label10);
            this.panelContent.Controls.Add(this.label9);
            this.panelContent.Controls.Add(this.label8);
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(643, 826);
            this.panelContent.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(476, 750);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 23);
            this.btnSave.TabIndex = 111;
            this.btnSave.Text = "保单保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cB_IAIRIMIND
            // 
            this.cB_IAIRIMIND.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_IAIRIMIND.FormattingEnabled = true;
            this.cB_IAIRIMIND.Location = new System.Drawing.Point(326, 723);
            this.cB_IAIRIMIND.Name = "cB_IAIRIMIND";
            this.cB_IAIRIMIND.Size = new System.Drawing.Size(123, 20);
            this.cB_IAIRIMIND.TabIndex = 110;
            this.cB_IAIRIMIND.SelectedValueChanged += new System.EventHandler(this.SelectChanged);
            // 
            // cB_IAIDOUSLIP
            // 
            this.cB_IAIDOUSLIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_IAIDOUSLIP.FormattingEnabled = true;
            this.cB_IAIDOUSLIP.Location = new System.Drawing.Point(89, 722);
            this.cB_IAIDOUSLIP.Name = "cB_IAIDOUSLIP";
            this.cB_IAIDOUSLIP.Size = new System.Drawing.Size(123, 20);
            this.cB_IAIDOUSLIP.TabIndex = 109;
            this.cB_IAIDOUSLIP.SelectedValueChanged += new System.EventHandler(this.SelectChanged);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(217, 726);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(107, 12);
            this.label52.TabIndex = 108;
            this.label52.Text = "满期提醒客户标志:";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(11, 725);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(59, 12);
            this.label54.TabIndex = 106;
            this.label54.Text = "双单标志:";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(220, 756);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(71, 12);
            this.label56.TabIndex = 104;
            this.label56.Text = "贷款合同号:";
            // 
            // tB_IAIBARGAINNO2
            // 
            this.tB_IAIBARGAINNO2.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IAIBARGAINNO2.Location = new System.Drawing.Point(295, 752);
            this.tB_IAIBARGAINNO2.Name = "tB_IAIBARGAINNO2";
            this.tB_IAIBARGAINNO2.Size = new System.Drawing.Size(113, 21);
            this.tB_IAIBARGAINNO2.TabIndex = 103;
            this.tB_IAIBARGAINNO2.TextChanged += new System.EventHandler(this.SelectChanged);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(11, 757);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(71, 12);
            this.label57.TabIndex = 102;
            this.label57.Text = "抵押合同号:";
            // 
            // tB_IAIBARGAINNO1
            // 
            this.tB_IAIBARGAINNO1.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IAIBARGAINNO1.Location = new System.Drawing.Point(89, 752);
            this.tB_IAIBARGAINNO1.Name = "tB_IAIBARGAINNO1";
            this.tB_IAIBARGAINNO1.Size = new System.Drawing.Size(110, 21);
            this.tB_IAIBARGAINNO1.TabIndex = 101;
            this.tB_IAIBARGAINNO1.TextChanged += new System.EventHandler(this.SelectChanged);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(308, 694);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(107, 12);
            this.label58.TabIndex = 100;
            this.label58.Text = "银行客户经理名称:";
            // 
            // tB_IAIMANAGERNAME
            // 
            this.tB_IAIMANAGERNAME.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IAIMANAGERNAME.Location = new System.Drawing.Point(417, 691);
            this.tB_IAIMANAGERNAME.Name = "tB_IAIMANAGERNAME";
            this.tB_IAIMANAGERNAME.Size = new System.Drawing.Size(134, 21);
            this.tB_IAIMANAGERNAME.TabIndex = 99;
            this.tB_IAIMANAGERNAME.TextChanged += new System.EventHandler(this.SelectChanged);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label55.Location = new System.Drawing.Point(11, 664);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(90, 12);
            this.label55.TabIndex = 96;
            this.label55.Text = "保险统计信息:";
            // 
            // cB_ICMWKCODE2
            // 
            this.cB_ICMWKCODE2.Enabled = false;
            this.cB_ICMWKCODE2.FormattingEnabled = true;
            this.cB_ICMWKCODE2.Location = new System.Drawing.Point(498, 317);
            this.cB_ICMWKCODE2.Name = "cB_ICMWKCODE2";
            this.cB_ICMWKCODE2.Size = new System.Drawing.Size(102, 20);
            this.cB_ICMWKCODE2.TabIndex = 93;
            // 
            // cB_ICMSEX2
            // 
            this.cB_ICMSEX2.Enabled = false;
            this.cB_ICMSEX2.FormattingEnabled = true;
            this.cB_ICMSEX2.Location = new System.Drawing.Point(270, 291);
            this.cB_ICMSEX2.Name = "cB_ICMSEX2";
            this.cB_ICMSEX2.Size = new System.Drawing.Size(65, 20);
            this.cB_ICMSEX2.TabIndex = 92;
            // 
            // cB_ICMWKCODE1
            // 
            this.cB_ICMWKCODE1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_ICMWKCODE1.Enabled = false;
            this.cB_ICMWKCODE1.FormattingEnabled = true;
            this.cB_ICMWKCODE1.Location = new System.Drawing.Point(498, 131);
            this.cB_ICMWKCODE1.Name = "cB_ICMWKCODE1";
            this.cB_ICMWKCODE1.Size = new System.Drawing.Size(102, 20);
            this.cB_ICMWKCODE1.TabIndex = 91;
            // 
            // cB_ICMSEX1
            // 
            this.cB_ICMSEX1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_ICMSEX1.Enabled = false;
            this.cB_ICMSEX1.FormattingEnabled = true;
            this.cB_ICMSEX1.Location = new System.Drawing.Point(270, 104);
            this.cB_ICMSEX1.Name = "cB_ICMSEX1";
            this.cB_ICMSEX1.Size = new System.Drawing.Size(65, 20);
            this.cB_ICMSEX1.TabIndex = 90;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(565, 80);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 89;
            this.btnTest.Text = "button1";
            this.btnTest.UseVisualStyleBackColor = true;
            // 
            // cb_IIDMOD
            // 
            this.cb_IIDMOD.Enabled = false;
            this.cb_IIDMOD.FormattingEnabled = true;
            this.cb_IIDMOD.Location = new System.Drawing.Point(282, 468);
            this.cb_IIDMOD.Name = "cb_IIDMOD";
            this.cb_IIDMOD.Size = new System.Drawing.Size(123, 20);
            this.cb_IIDMOD.TabIndex = 88;
            // 
            // cb_IIDSTATUS
            // 
            this.cb_IIDSTATUS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_IIDSTATUS.Enabled = false;
            this.cb_IIDSTATUS.FormattingEnabled = true;
            this.cb_IIDSTATUS.Location = new System.Drawing.Point(371, 9);
            this.cb_IIDSTATUS.Name = "cb_IIDSTATUS";
            this.cb_IIDSTATUS.Size = new System.Drawing.Size(172, 20);
            this.cb_IIDSTATUS.TabIndex = 87;
            // 
            // cb_IIDRELAT
            // 
            this.cb_IIDRELAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_IIDRELAT.Enabled = false;
            this.cb_IIDRELAT.FormattingEnabled = true;
            this.cb_IIDRELAT.Location = new System.Drawing.Point(112, 215);
            this.cb_IIDRELAT.Name = "cb_IIDRELAT";
            this.cb_IIDRELAT.Size = new System.Drawing.Size(121, 20);
            this.cb_IIDRELAT.TabIndex = 86;
            // 
            // cb_IIDCERTYP2
            // 
            this.cb_IIDCERTYP2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cb_IIDCERTYP2.Enabled = false;
            this.cb_IIDCERTYP2.FormattingEnabled = true;
            this.cb_IIDCERTYP2.Location = new System.Drawing.Point(76, 317);
            this.cb_IIDCERTYP2.Name = "cb_IIDCERTYP2";
            this.cb_IIDCERTYP2.Size = new System.Drawing.Size(123, 20);
            this.cb_IIDCERTYP2.TabIndex = 85;
            // 
            // cb_IIDCERTYP1
            // 
            this.cb_IIDCERTYP1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cb_IIDCERTYP1.Enabled = false;
            this.cb_IIDCERTYP1.FormattingEnabled = true;
            this.cb_IIDCERTYP1.Location = new System.Drawing.Point(76, 131);
            this.cb_IIDCERTYP1.Name = "cb_IIDCERTYP1";
            this.cb_IIDCERTYP1.Size = new System.Drawing.Size(123, 20);
            this.cb_IIDCERTYP1.TabIndex = 84;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(11, 695);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(119, 12);
            this.label51.TabIndex = 83;
            this.label51.Text = "保险公司业务员代码:";
            // 
            // tB_IIDAGENTNO
            // 
            this.tB_IIDAGENTNO.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDAGENTNO.Location = new System.Drawing.Point(134, 691);
            this.tB_IIDAGENTNO.Name = "tB_IIDAGENTNO";
            this.tB_IIDAGENTNO.Size = new System.Drawing.Size(161, 21);
            this.tB_IIDAGENTNO.TabIndex = 82;
            this.tB_IIDAGENTNO.TextChanged += new System.EventHandler(this.SelectChanged);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(11, 624);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(83, 12);
            this.label49.TabIndex = 81;
            this.label49.Text = "合计保费金额:";
            // 
            // tB_IIDAMT
            // 
            this.tB_IIDAMT.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDAMT.Enabled = false;
            this.tB_IIDAMT.Location = new System.Drawing.Point(99, 620);
            this.tB_IIDAMT.Name = "tB_IIDAMT";
            this.tB_IIDAMT.ReadOnly = true;
            this.tB_IIDAMT.Size = new System.Drawing.Size(124, 21);
            this.tB_IIDAMT.TabIndex = 80;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(423, 565);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(47, 12);
            this.label50.TabIndex = 79;
            this.label50.Text = "地区码:";
            // 
            // tB_IIDCITYNO
            // 
            this.tB_IIDCITYNO.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDCITYNO.Enabled = false;
            this.tB_IIDCITYNO.Location = new System.Drawing.Point(476, 560);
            this.tB_IIDCITYNO.Name = "tB_IIDCITYNO";
            this.tB_IIDCITYNO.ReadOnly = true;
            this.tB_IIDCITYNO.Size = new System.Drawing.Size(124, 21);
            this.tB_IIDCITYNO.TabIndex = 78;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(217, 595);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(71, 12);
            this.label47.TabIndex = 77;
            this.label47.Text = "受理柜员号:";
            // 
            // tB_IIDTLID
            // 
            this.tB_IIDTLID.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDTLID.Enabled = false;
            this.tB_IIDTLID.Location = new System.Drawing.Point(292, 591);
            this.tB_IIDTLID.Name = "tB_IIDTLID";
            this.tB_IIDTLID.ReadOnly = true;
            this.tB_IIDTLID.Size = new System.Drawing.Size(113, 21);
            this.tB_IIDTLID.TabIndex = 76;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(11, 593);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(71, 12);
            this.label48.TabIndex = 75;
            this.label48.Text = "受理行行号:";
            // 
            // tB_IIDBRNO
            // 
            this.tB_IIDBRNO.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDBRNO.Enabled = false;
            this.tB_IIDBRNO.Location = new System.Drawing.Point(89, 590);
            this.tB_IIDBRNO.Name = "tB_IIDBRNO";
            this.tB_IIDBRNO.ReadOnly = true;
            this.tB_IIDBRNO.Size = new System.Drawing.Size(110, 21);
            this.tB_IIDBRNO.TabIndex = 74;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(229, 565);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(59, 12);
            this.label46.TabIndex = 73;
            this.label46.Text = "省市代号:";
            // 
            // tB_IIDPROCOD
            // 
            this.tB_IIDPROCOD.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDPROCOD.Enabled = false;
            this.tB_IIDPROCOD.Location = new System.Drawing.Point(293, 560);
            this.tB_IIDPROCOD.Name = "tB_IIDPROCOD";
            this.tB_IIDPROCOD.ReadOnly = true;
            this.tB_IIDPROCOD.Size = new System.Drawing.Size(112, 21);
            this.tB_IIDPROCOD.TabIndex = 72;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(11, 564);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(59, 12);
            this.label45.TabIndex = 71;
            this.label45.Text = "投保单号:";
            // 
            // tB_IIDSIGNNO
            // 
            this.tB_IIDSIGNNO.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDSIGNNO.Enabled = false;
            this.tB_IIDSIGNNO.Location = new System.Drawing.Point(76, 561);
            this.tB_IIDSIGNNO.Name = "tB_IIDSIGNNO";
            this.tB_IIDSIGNNO.ReadOnly = true;
            this.tB_IIDSIGNNO.Size = new System.Drawing.Size(123, 21);
            this.tB_IIDSIGNNO.TabIndex = 70;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(205, 499);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(107, 12);
            this.label44.TabIndex = 69;
            this.label44.Text = "自动转账授权账号:";
            // 
            // textBox22
            // 
            this.textBox22.BackColor = System.Drawing.SystemColors.Window;
            this.textBox22.Enabled = false;
            this.textBox22.Location = new System.Drawing.Point(313, 496);
            this.textBox22.Name = "textBox22";
            this.textBox22.ReadOnly = true;
            this.textBox22.Size = new System.Drawing.Size(287, 21);
            this.textBox22.TabIndex = 68;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(411, 472);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(59, 12);
            this.label43.TabIndex = 67;
            this.label43.Text = "缴费期限:";
            // 
            // tB_IIDEXPDATE
            // 
            this.tB_IIDEXPDATE.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDEXPDATE.Enabled = false;
            this.tB_IIDEXPDATE.Location = new System.Drawing.Point(476, 468);
            this.tB_IIDEXPDATE.Name = "tB_IIDEXPDATE";
            this.tB_IIDEXPDATE.ReadOnly = true;
            this.tB_IIDEXPDATE.Size = new System.Drawing.Size(124, 21);
            this.tB_IIDEXPDATE.TabIndex = 66;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(217, 472);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(59, 12);
            this.label42.TabIndex = 65;
            this.label42.Text = "缴费方式:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(11, 471);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(59, 12);
            this.label41.TabIndex = 63;
            this.label41.Text = "投保份数:";
            // 
            // tB_IIDNUMS
            // 
            this.tB_IIDNUMS.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDNUMS.Enabled = false;
            this.tB_IIDNUMS.Location = new System.Drawing.Point(76, 468);
            this.tB_IIDNUMS.Name = "tB_IIDNUMS";
            this.tB_IIDNUMS.ReadOnly = true;
            this.tB_IIDNUMS.Size = new System.Drawing.Size(123, 21);
            this.tB_IIDNUMS.TabIndex = 62;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(23, 499);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(47, 12);
            this.label40.TabIndex = 61;
            this.label40.Text = "总保额:";
            // 
            // tB_IIDBILAMT
            // 
            this.tB_IIDBILAMT.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDBILAMT.Enabled = false;
            this.tB_IIDBILAMT.Location = new System.Drawing.Point(76, 495);
            this.tB_IIDBILAMT.Name = "tB_IIDBILAMT";
            this.tB_IIDBILAMT.ReadOnly = true;
            this.tB_IIDBILAMT.Size = new System.Drawing.Size(123, 21);
            this.tB_IIDBILAMT.TabIndex = 60;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(411, 444);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(59, 12);
            this.label39.TabIndex = 59;
            this.label39.Text = "到期日期:";
            // 
            // tB_IIDENDDATE
            // 
            this.tB_IIDENDDATE.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDENDDATE.Enabled = false;
            this.tB_IIDENDDATE.Location = new System.Drawing.Point(476, 441);
            this.tB_IIDENDDATE.Name = "tB_IIDENDDATE";
            this.tB_IIDENDDATE.ReadOnly = true;
            this.tB_IIDENDDATE.Size = new System.Drawing.Size(124, 21);
            this.tB_IIDENDDATE.TabIndex = 58;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(205, 444);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(71, 12);
            this.label38.TabIndex = 57;
            this.label38.Text = "保单生效日:";
            // 
            // tB_BEGINDATE
            // 
            this.tB_BEGINDATE.BackColor = System.Drawing.SystemColors.Window;
            this.tB_BEGINDATE.Enabled = false;
            this.tB_BEGINDATE.Location = new System.Drawing.Point(282, 441);
            this.tB_BEGINDATE.Name = "tB_BEGINDATE";
            this.tB_BEGINDATE.ReadOnly = true;
            this.tB_BEGINDATE.Size = new System.Drawing.Size(123, 21);
            this.tB_BEGINDATE.TabIndex = 56;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(11, 444);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(59, 12);
            this.label37.TabIndex = 55;
            this.label37.Text = "受理日期:";
            // 
            // tB_IIDDATE
            // 
            this.tB_IIDDATE.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDDATE.Enabled = false;
            this.tB_IIDDATE.Location = new System.Drawing.Point(76, 441);
            this.tB_IIDDATE.Name = "tB_IIDDATE";
            this.tB_IIDDATE.ReadOnly = true;
            this.tB_IIDDATE.Size = new System.Drawing.Size(123, 21);
            this.tB_IIDDATE.TabIndex = 54;
            // 
            // tB_ICMTEL22
            // 
            this.tB_ICMTEL22.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMTEL22.Enabled = false;
            this.tB_ICMTEL22.Location = new System.Drawing.Point(462, 371);
            this.tB_ICMTEL22.Name = "tB_ICMTEL22";
            this.tB_ICMTEL22.ReadOnly = true;
            this.tB_ICMTEL22.Size = new System.Drawing.Size(138, 21);
            this.tB_ICMTEL22.TabIndex = 53;
            // 
            // tB_ICMTEL12
            // 
            this.tB_ICMTEL12.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMTEL12.Enabled = false;
            this.tB_ICMTEL12.Location = new System.Drawing.Point(270, 371);
            this.tB_ICMTEL12.Name = "tB_ICMTEL12";
            this.tB_ICMTEL12.ReadOnly = true;
            this.tB_ICMTEL12.Size = new System.Drawing.Size(123, 21);
            this.tB_ICMTEL12.TabIndex = 52;
            // 
            // tB_ICMPOSTCODE2
            // 
            this.tB_ICMPOSTCODE2.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMPOSTCODE2.Enabled = false;
            this.tB_ICMPOSTCODE2.Location = new System.Drawing.Point(76, 371);
            this.tB_ICMPOSTCODE2.Name = "tB_ICMPOSTCODE2";
            this.tB_ICMPOSTCODE2.ReadOnly = true;
            this.tB_ICMPOSTCODE2.Size = new System.Drawing.Size(123, 21);
            this.tB_ICMPOSTCODE2.TabIndex = 51;
            // 
            // tB_ICMADDR2
            // 
            this.tB_ICMADDR2.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMADDR2.Enabled = false;
            this.tB_ICMADDR2.Location = new System.Drawing.Point(76, 344);
            this.tB_ICMADDR2.Name = "tB_ICMADDR2";
            this.tB_ICMADDR2.ReadOnly = true;
            this.tB_ICMADDR2.Size = new System.Drawing.Size(524, 21);
            this.tB_ICMADDR2.TabIndex = 50;
            // 
            // tB_IIDCERNO2
            // 
            this.tB_IIDCERNO2.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDCERNO2.Enabled = false;
            this.tB_IIDCERNO2.Location = new System.Drawing.Point(270, 317);
            this.tB_IIDCERNO2.Name = "tB_IIDCERNO2";
            this.tB_IIDCERNO2.ReadOnly = true;
            this.tB_IIDCERNO2.Size = new System.Drawing.Size(145, 21);
            this.tB_IIDCERNO2.TabIndex = 48;
            // 
            // tB_ICMBTHDATE2
            // 
            this.tB_ICMBTHDATE2.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMBTHDATE2.Enabled = false;
            this.tB_ICMBTHDATE2.Location = new System.Drawing.Point(406, 290);
            this.tB_ICMBTHDATE2.Name = "tB_ICMBTHDATE2";
            this.tB_ICMBTHDATE2.ReadOnly = true;
            this.tB_ICMBTHDATE2.Size = new System.Drawing.Size(123, 21);
            this.tB_ICMBTHDATE2.TabIndex = 46;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(205, 374);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(59, 12);
            this.label27.TabIndex = 44;
            this.label27.Text = "联系电话:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(35, 374);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(35, 12);
            this.label28.TabIndex = 43;
            this.label28.Text = "邮编:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(11, 347);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(59, 12);
            this.label29.TabIndex = 42;
            this.label29.Text = "邮寄地址:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(421, 320);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(71, 12);
            this.label30.TabIndex = 41;
            this.label30.Text = "职业(工种):";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(421, 374);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(35, 12);
            this.label31.TabIndex = 40;
            this.label31.Text = "手机:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(217, 320);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(47, 12);
            this.label32.TabIndex = 39;
            this.label32.Text = "证件号:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(341, 293);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(59, 12);
            this.label33.TabIndex = 38;
            this.label33.Text = "出生日期:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(229, 293);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(35, 12);
            this.label34.TabIndex = 37;
            this.label34.Text = "性别:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(11, 320);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(59, 12);
            this.label35.TabIndex = 36;
            this.label35.Text = "证件类型:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(35, 293);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(35, 12);
            this.label36.TabIndex = 35;
            this.label36.Text = "姓名:";
            // 
            // tB_IIDNAME2
            // 
            this.tB_IIDNAME2.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDNAME2.Enabled = false;
            this.tB_IIDNAME2.Location = new System.Drawing.Point(76, 290);
            this.tB_IIDNAME2.Name = "tB_IIDNAME2";
            this.tB_IIDNAME2.ReadOnly = true;
            this.tB_IIDNAME2.Size = new System.Drawing.Size(123, 21);
            this.tB_IIDNAME2.TabIndex = 34;
            // 
            // tB_ICMTEL21
            // 
            this.tB_ICMTEL21.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMTEL21.Enabled = false;
            this.tB_ICMTEL21.Location = new System.Drawing.Point(462, 185);
            this.tB_ICMTEL21.Name = "tB_ICMTEL21";
            this.tB_ICMTEL21.ReadOnly = true;
            this.tB_ICMTEL21.Size = new System.Drawing.Size(138, 21);
            this.tB_ICMTEL21.TabIndex = 32;
            // 
            // tB_ICMTEL11
            // 
            this.tB_ICMTEL11.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMTEL11.Enabled = false;
            this.tB_ICMTEL11.Location = new System.Drawing.Point(270, 185);
            this.tB_ICMTEL11.Name = "tB_ICMTEL11";
            this.tB_ICMTEL11.ReadOnly = true;
            this.tB_ICMTEL11.Size = new System.Drawing.Size(123, 21);
            this.tB_ICMTEL11.TabIndex = 31;
            // 
            // tB_ICMPOSTCODE1
            // 
            this.tB_ICMPOSTCODE1.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMPOSTCODE1.Enabled = false;
            this.tB_ICMPOSTCODE1.Location = new System.Drawing.Point(76, 185);
            this.tB_ICMPOSTCODE1.Name = "tB_ICMPOSTCODE1";
            this.tB_ICMPOSTCODE1.ReadOnly = true;
            this.tB_ICMPOSTCODE1.Size = new System.Drawing.Size(123, 21);
            this.tB_ICMPOSTCODE1.TabIndex = 30;
            // 
            // tB_ICMADDR1
            // 
            this.tB_ICMADDR1.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMADDR1.Enabled = false;
            this.tB_ICMADDR1.Location = new System.Drawing.Point(76, 158);
            this.tB_ICMADDR1.Name = "tB_ICMADDR1";
            this.tB_ICMADDR1.ReadOnly = true;
            this.tB_ICMADDR1.Size = new System.Drawing.Size(524, 21);
            this.tB_ICMADDR1.TabIndex = 29;
            // 
            // tB_IIDCERNO1
            // 
            this.tB_IIDCERNO1.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDCERNO1.Enabled = false;
            this.tB_IIDCERNO1.Location = new System.Drawing.Point(270, 131);
            this.tB_IIDCERNO1.Name = "tB_IIDCERNO1";
            this.tB_IIDCERNO1.ReadOnly = true;
            this.tB_IIDCERNO1.Size = new System.Drawing.Size(145, 21);
            this.tB_IIDCERNO1.TabIndex = 27;
            // 
            // tB_ICMBTHDATE1
            // 
            this.tB_ICMBTHDATE1.BackColor = System.Drawing.SystemColors.Window;
            this.tB_ICMBTHDATE1.Enabled = false;
            this.tB_ICMBTHDATE1.Location = new System.Drawing.Point(406, 104);
            this.tB_ICMBTHDATE1.Name = "tB_ICMBTHDATE1";
            this.tB_ICMBTHDATE1.ReadOnly = true;
            this.tB_ICMBTHDATE1.Size = new System.Drawing.Size(123, 21);
            this.tB_ICMBTHDATE1.TabIndex = 25;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(11, 218);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(95, 12);
            this.label26.TabIndex = 23;
            this.label26.Text = "与被保险人关系:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(205, 188);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(59, 12);
            this.label25.TabIndex = 22;
            this.label25.Text = "联系电话:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(35, 188);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(35, 12);
            this.label24.TabIndex = 21;
            this.label24.Text = "邮编:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(11, 161);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(59, 12);
            this.label23.TabIndex = 20;
            this.label23.Text = "邮寄地址:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(421, 134);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(71, 12);
            this.label22.TabIndex = 19;
            this.label22.Text = "职业(工种):";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(421, 188);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(35, 12);
            this.label21.TabIndex = 18;
            this.label21.Text = "手机:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(217, 134);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 12);
            this.label20.TabIndex = 17;
            this.label20.Text = "证件号:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(341, 107);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 12);
            this.label19.TabIndex = 16;
            this.label19.Text = "出生日期:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(229, 107);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 12);
            this.label18.TabIndex = 15;
            this.label18.Text = "性别:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 134);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 12);
            this.label17.TabIndex = 14;
            this.label17.Text = "证件类型:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(35, 107);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 12);
            this.label16.TabIndex = 13;
            this.label16.Text = "姓名:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new System.Drawing.Point(11, 538);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 12);
            this.label15.TabIndex = 12;
            this.label15.Text = "缴费信息:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(11, 415);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 12);
            this.label14.TabIndex = 11;
            this.label14.Text = "险种资料:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(11, 264);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 12);
            this.label13.TabIndex = 10;
            this.label13.Text = "被保险人资料:";
            // 
            // tB_IIDNAME1
            // 
            this.tB_IIDNAME1.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDNAME1.Enabled = false;
            this.tB_IIDNAME1.Location = new System.Drawing.Point(76, 104);
            this.tB_IIDNAME1.Name = "tB_IIDNAME1";
            this.tB_IIDNAME1.ReadOnly = true;
            this.tB_IIDNAME1.Size = new System.Drawing.Size(123, 21);
            this.tB_IIDNAME1.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(11, 80);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "投保人资料:";
            // 
            // tB_IIDPRODNO
            // 
            this.tB_IIDPRODNO.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDPRODNO.Enabled = false;
            this.tB_IIDPRODNO.Location = new System.Drawing.Point(371, 35);
            this.tB_IIDPRODNO.Name = "tB_IIDPRODNO";
            this.tB_IIDPRODNO.ReadOnly = true;
            this.tB_IIDPRODNO.Size = new System.Drawing.Size(229, 21);
            this.tB_IIDPRODNO.TabIndex = 7;
            // 
            // tB_IIDCORPNO
            // 
            this.tB_IIDCORPNO.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDCORPNO.Enabled = false;
            this.tB_IIDCORPNO.Location = new System.Drawing.Point(99, 35);
            this.tB_IIDCORPNO.Name = "tB_IIDCORPNO";
            this.tB_IIDCORPNO.ReadOnly = true;
            this.tB_IIDCORPNO.Size = new System.Drawing.Size(201, 21);
            this.tB_IIDCORPNO.TabIndex = 5;
            // 
            // tB_IIDSLIPNO
            // 
            this.tB_IIDSLIPNO.BackColor = System.Drawing.SystemColors.Window;
            this.tB_IIDSLIPNO.Enabled = false;
            this.tB_IIDSLIPNO.Location = new System.Drawing.Point(99, 8);
            this.tB_IIDSLIPNO.Name = "tB_IIDSLIPNO";
            this.tB_IIDSLIPNO.ReadOnly = true;
            this.tB_IIDSLIPNO.Size = new System.Drawing.Size(201, 21);
            this.tB_IIDSLIPNO.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(306, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 3;
            this.label11.Text = "保单状态:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(306, 38);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "险种名称:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(34, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "保险公司:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "保单合同号码:";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panel1.Controls.Add(this.panelContent);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(662, 492);
            this.panel1.TabIndex = 2;
            // 
            // Display
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 492);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "Display";
            this.Text = "保单信息";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Display_FormClosed);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        Button btnSave;
        ComboBox cB_IAIRIMIND;
        ComboBox cB_IAIDOUSLIP;
        Label label52;
        Label label54;
        Label label56;
        TextBox tB_IAIBARGAINNO2;
        Label label57;
        TextBox tB_IAIBARGAINNO1;
        Label label58;
        TextBox tB_IAIMANAGERNAME;
        Label label55;
        ComboBox cB_ICMWKCODE2;
        ComboBox cB_ICMSEX2;
        ComboBox cB_ICMWKCODE1;
        ComboBox cB_ICMSEX1;
        Button btnTest;
        ComboBox cb_IIDMOD;
        ComboBox cb_IIDSTATUS;
        ComboBox cb_IIDRELAT;
        ComboBox cb_IIDCERTYP2;
        ComboBox cb_IIDCERTYP1;
        Label label51;
        TextBox tB_IIDAGENTNO;
        Label label49;
        TextBox tB_IIDAMT;
        Label label50;
        TextBox tB_IIDCITYNO;
        Label label47;
        TextBox tB_IIDTLID;
        Label label48;
        TextBox tB_IIDBRNO;
        Label label46;
        TextBox tB_IIDPROCOD;
        Label label45;
        TextBox tB_IIDSIGNNO;
        Label label44;
        TextBox textBox22;
        Label label43;
        TextBox tB_IIDEXPDATE;
        Label label42;
        Label label41;
        TextBox tB_IIDNUMS;
        Label label40;
        TextBox tB_IIDBILAMT;
        Label label39;
        TextBox tB_IIDENDDATE;
        Label label38;
        TextBox tB_BEGINDATE;
        Label label37;
        TextBox tB_IIDDATE;
        TextBox tB_ICMTEL22;
        TextBox tB_ICMTEL12;
        TextBox tB_ICMPOSTCODE2;
        TextBox tB_ICMADDR2;
        TextBox tB_IIDCERNO2;
        TextBox tB_ICMBTHDATE2;
        Label label27;
        Label label28;
        Label label29;
        Label label30;
        Label label31;
        Label label32;
        Label label33;
        Label label34;
        Label label35;
        Label label36;
        TextBox tB_IIDNAME2;
        TextBox tB_ICMTEL21;
        TextBox tB_ICMTEL11;
        TextBox tB_ICMPOSTCODE1;
        TextBox tB_ICMADDR1;
        TextBox tB_IIDCERNO1;
        TextBox tB_ICMBTHDATE1;
        Label label26;
        Label label25;
        Label label24;
        Label label23;
        Label label22;
        Label label21;
        Label label20;
        Label label19;
        Label label18;
        Label label17;
        Label label16;
        Label label15;
        Label label14;
        Label label13;
        TextBox tB_IIDNAME1;
        Label label12;
        TextBox tB_IIDPRODNO;
        TextBox tB_IIDCORPNO;
        TextBox tB_IIDSLIPNO;
        Label label11;
        Label label10;
        Label label9;
        Label label8;
        Panel panel1;







        /// <summary>
        /// Index into Ds.Tables[TM].Rows of the shown row; SaveIID and SaveData also use it to read
        /// and update that row.
        /// </summary>
        private int rowSIdx;

        /// <summary>
        /// Reused for the customer lookup and then for the loan lookup within one DispSelRow call.
        /// </summary>
        private DataSet dsP;
        private DataSet dsSaveIID;
        private DataSet dsSaveIAI;

        private Panel panelContent;

        public Display()
        {
            // Must run before LoadParm, which binds lists to the combos created here.
            InitializeComponent();

            DisplayRef = this;

            LoadParm();

            btnTest.Enabled = false;
            btnTest.Visible = false;

            // The condition 1 = 2 matches no row, so both sets start with the table columns and no
            // rows, ready to receive the save rows.
            dsSaveIID = DataOperate.RunSqlGetData(Tablename.IID, "1 = 2");
            dsSaveIAI = DataOperate.RunSqlGetData(Tablename.IAI, "1 = 2");
            ifModifyIID = ifModifyIAI = false;
        }

        /// <summary>
        /// The switch only turns the button on for levels 01 to 05. Any other level keeps its
        /// current state, which is enabled unless an earlier call disabled it. userRightList must
        /// be non-null. Without RI_IID_EDIT the button ends up disabled whatever the level, and
        /// SaveData then stores nothing.
        /// </summary>
        public void SetDispIndex(int idx,string userlevel,List<string> userRightList)
        {
            switch (userlevel)
            {
                case "01":
                case "02":
                    this.btnSave.Enabled = true;
                    break;
                case "03":
                case "04":
                case "05":
                    this.btnSave.Enabled = true;
                    break;
                default:
                    break;
            }
            if (!userRightList.Contains("RI_IID_EDIT"))
            {
                this.btnSave.Enabled = false;
            }
            if (Ds == null)
            {
                 return;
            }
            // The pending edits of the previously shown row are offered for saving before
            // the new row overwrites the controls, so rowSIdx still points at the edited row.
            SaveData();
            // DispSelRow indexes the row directly, so idx must be within Ds.Tables[TM].Rows.
            rowSIdx = idx;
            DispSelRow();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted literal, e.g. O'Hara
        /// becomes O''Hara; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the code in brackets, followed by the name if found, e.g. code 1234 with name
        /// Alpha gives "[1234]Alpha". DispSelRow and SaveIAI later take characters 1 to 4 of this
        /// text to recover the code, so that layout must stay.
        /// </summary>
        private string GetCompName(string corpcod)
        {
            DataSet corDs = DataOperate.RunSqlGetData(Tablename.ICD, "ICDCORPNO = '" + EscapeSqlValue(corpcod) + "'");
            if (corDs.Tables[Tablename.ICD].Rows.Count > 0)
            {
                return "[" + corpcod.Trim() + "]" + corDs.Tables[Tablename.ICD].Rows[0][ICD.ICDCORPNAM].ToString().Trim();
            }
            else
            {
                return "[" + corpcod.Trim() + "]";
            }
        }

        /// <summary>
        /// Same "[code]name" layout as GetCompName. Characters 1 to 5 of the result are read back
        /// later as the product code.
        /// </summary>
        private string GetProdName(string corpcod, string prodcod)
        {
            DataSet prodDs = DataOperate.RunSqlGetData(Tablename.IPD
                , "IPDCORPNO  = '" + EscapeSqlValue(corpcod) + "' AND IPDPRODNO = '" + EscapeSqlValue(prodcod) + "'");
            if (prodDs.Tables[Tablename.IPD].Rows.Count > 0)
            {
                return "[" + prodcod.Trim() + "]" + prodDs.Tables[Tablename.IPD].Rows[0][IPD.IPDNAME].ToString().Trim();
            }
            else
            {
                return "[" + prodcod.Trim() + "]";
            }
        }

        private void LoadParm()
        {
            // Both certificate-type combos share one parameter list, as do the two sex and the two
            // work-code combos.
            ComboBoxDataBinder.BindItems(cb_IIDCERTYP1, "CERTYP");
            ComboBoxDataBinder.BindItems(cb_IIDCERTYP2, "CERTYP");

            ComboBoxDataBinder.BindItems(cb_IIDRELAT, "IIDRELAT");

            ComboBoxDataBinder.BindItems(cb_IIDSTATUS, "IIDSTATUS");
            ComboBoxDataBinder.BindItems(cb_IIDMOD, "IIDMOD");

            ComboBoxDataBinder.BindItems(cB_ICMSEX1, "ICMSEX");
            ComboBoxDataBinder.BindItems(cB_ICMSEX2, "ICMSEX");
            ComboBoxDataBinder.BindItems(cB_ICMWKCODE1, "ICMWKCODE");
            ComboBoxDataBinder.BindItems(cB_ICMWKCODE2, "ICMWKCODE");

            ComboBoxDataBinder.BindItems(cB_IAIDOUSLIP, "IAIDOUSLIP");
            ComboBoxDataBinder.BindItems(cB_IAIRIMIND, "IAIRIMIND");
        }

        private void DispSelRow()
        {
            DataTable iidtab = Ds.Tables[TM];

            this.tB_IIDSLIPNO.Text = iidtab.Rows[rowSIdx][IID.IIDSLIPNO].ToString().Trim();
            this.tB_IIDCORPNO.Text = GetCompName(iidtab.Rows[rowSIdx][IID.IIDCORPNO].ToString().Trim());
            this.tB_IIDPRODNO.Text = GetProdName(iidtab.Rows[rowSIdx][IID.IIDCORPNO].ToString().Trim(),
                iidtab.Rows[rowSIdx][IID.IIDPRODNO].ToString().Trim());

            // A stored value that is not in the bound list leaves SelectedValue null.
            this.cb_IIDSTATUS.SelectedValue = iidtab.Rows[rowSIdx][IID.IIDSTATUS].ToString().Trim();

            this.tB_IIDAGENTNO.Text = iidtab.Rows[rowSIdx][IID.IIDAGENTNO].ToString();
            this.tB_IIDBRNO.Text = iidtab.Rows[rowSIdx][IID.IIDBRNO].ToString();
            this.tB_IIDCERNO1.Text = iidtab.Rows[rowSIdx][IID.IIDCERNO1].ToString();
            this.tB_IIDCERNO2.Text = iidtab.Rows[rowSIdx][IID.IIDCERNO2].ToString();
            this.cb_IIDCERTYP1.SelectedValue = iidtab.Rows[rowSIdx][IID.IIDCERTYP1].ToString().Trim();
            this.cb_IIDCERTYP2.SelectedValue = iidtab.Rows[rowSIdx][IID.IIDCERTYP2].ToString().Trim();
            this.tB_IIDCITYNO.Text = iidtab.Rows[rowSIdx][IID.IIDCITYNO].ToString();
            this.tB_IIDPROCOD.Text = iidtab.Rows[rowSIdx][IID.IIDPROCOD].ToString();
            this.tB_IIDDATE.Text = iidtab.Rows[rowSIdx][IID.IIDDATE].ToString().Trim();
            this.tB_IIDENDDATE.Text = iidtab.Rows[rowSIdx][IID.IIDENDDATE].ToString();
            this.tB_IIDEXPDATE.Text = iidtab.Rows[rowSIdx][IID.IIDEXPDATE].ToString();

            this.cb_IIDMOD.SelectedValue = iidtab.Rows[rowSIdx][IID.IIDMOD].ToString().Trim();
            this.tB_IIDNAME1.Text = iidtab.Rows[rowSIdx][IID.IIDNAME1].ToString();
            this.tB_IIDNAME2.Text = iidtab.Rows[rowSIdx][IID.IIDNAME2].ToString();
            this.tB_IIDNUMS.Text = iidtab.Rows[rowSIdx][IID.IIDNUMS].ToString();
            this.cb_IIDRELAT.SelectedValue = iidtab.Rows[rowSIdx][IID.IIDRELAT].ToString().Trim();
            this.tB_IIDSIGNNO.Text = iidtab.Rows[rowSIdx][IID.IIDSIGNNO].ToString();
            this.tB_IIDTLID.Text = iidtab.Rows[rowSIdx][IID.IIDTLID].ToString();
            this.tB_IIDAMT.Text = iidtab.Rows[rowSIdx][IID.IIDAMT].ToString();
            this.tB_IIDBILAMT.Text = iidtab.Rows[rowSIdx][IID.IIDBILAMT].ToString();

            // The stored date is read as yyyyMMdd, and the begin date shown is the next day, so
            // the last day of a month rolls to the first of the next. A value shorter than 8
            // characters leaves the previous row's begin date on screen.
            if (tB_IIDDATE.Text.Length >= 8)
            {
                DateTime ddt = new DateTime(int.Parse(tB_IIDDATE.Text.Substring(0, 4))
                    , int.Parse(tB_IIDDATE.Text.Substring(4, 2))
                    , int.Parse(tB_IIDDATE.Text.Substring(6, 2)));
                this.tB_BEGINDATE.Text = ddt.AddDays(1).ToString("yyyyMMdd");
            }

            string strSql;
            string strSql1;
            // The first customer's filter is kept as its own string because it is used twice: once
            // OR-ed with the second filter in one database query, and again with DataTable.Select
            // to split the result.
            strSql = " (" + ICM.ICMCERTYP + " = '" + EscapeSqlValue(iidtab.Rows[rowSIdx][IID.IIDCERTYP1].ToString().Trim());
            strSql = strSql + "' AND " + ICM.ICMCERNO + " = '" 
                + EscapeSqlValue(iidtab.Rows[rowSIdx][IID.IIDCERNO1].ToString().Trim()) + "' ) ";

            strSql1 = " (ICMCERTYP = '" + EscapeSqlValue(iidtab.Rows[rowSIdx][IID.IIDCERTYP2].ToString().Trim());
            strSql1 = strSql1 + "' AND ICMCERNO = '" + EscapeSqlValue(iidtab.Rows[rowSIdx][IID.IIDCERNO2].ToString().Trim()) + "')";

            // Both customers are fetched in one call, and the two Select calls below pick them
            // apart.
            dsP = DataOperate.RunSqlGetData(Tablename.ICM, strSql + " OR " + strSql1);

            DataRow[] drs;
            drs = dsP.Tables[Tablename.ICM].Select(strSql);
            // Only the first match is shown. With no match, the first customer's fields keep the
            // values of the previously shown row.
            if (drs.Length > 0)
            {
                this.tB_ICMADDR1.Text = drs[0][ICM.ICMADDR1].ToString();
                this.tB_ICMBTHDATE1.Text = drs[0][ICM.ICMBTHDATE].ToString();
                this.tB_ICMPOSTCODE1.Text = drs[0][ICM.ICMPOSTCODE].ToString();
                this.cB_ICMSEX1.SelectedValue = drs[0][ICM.ICMSEX].ToString();
                this.tB_ICMTEL11.Text = drs[0][ICM.ICMTEL1].ToString();
                this.tB_ICMTEL21.Text = drs[0][ICM.ICMTEL2].ToString();
                this.cB_ICMWKCODE1.SelectedValue = drs[0][ICM.ICMWKCODE].ToString().Trim();
            }


            // As above for the second customer; unmatched fields are not cleared.
            drs = dsP.Tables[Tablename.ICM].Select(strSql1);
            if (drs.Length > 0)
            {
                this.tB_ICMADDR2.Text = drs[0][ICM.ICMADDR1].ToString();
                this.tB_ICMBTHDATE2.Text = drs[0][ICM.ICMBTHDATE].ToString();
                this.tB_ICMPOSTCODE2.Text = drs[0][ICM.ICMPOSTCODE].ToString();
                this.cB_ICMSEX2.SelectedValue = drs[0][ICM.ICMSEX].ToString();
                this.tB_ICMTEL12.Text = drs[0][ICM.ICMTEL1].ToString();
                this.tB_ICMTEL22.Text = drs[0][ICM.ICMTEL2].ToString();
                this.cB_ICMWKCODE2.SelectedValue = drs[0][ICM.ICMWKCODE].ToString().Trim();
            }

            //IAI 贷款信息表
            strSql = "CORPNO = '" + EscapeSqlValue(this.tB_IIDCORPNO.Text.Trim().Substring(1, 4))
                + "' AND PRODUCTNO = '" + EscapeSqlValue(this.tB_IIDPRODNO.Text.Trim().Substring(1, 5)) + "' AND SLIPNO = '" + EscapeSqlValue(this.tB_IIDSLIPNO.Text.Trim()) + "'";
            // The key comes from the displayed "[code]name" texts, e.g. "[1234]Alpha" gives 1234.
            // If the company code is shorter than 4 characters or the product code shorter than 5,
            // Substring throws.
            dsP = DataOperate.RunSqlGetData(Tablename.IAI, strSql);
            if (dsP.Tables[Tablename.IAI].Rows.Count > 0)
            {
                this.tB_IAIBARGAINNO1.Text = dsP.Tables[Tablename.IAI].Rows[0][IAI.BARGAINNO1].ToString().Trim();
                this.tB_IAIBARGAINNO2.Text = dsP.Tables[Tablename.IAI].Rows[0][IAI.BARGAINNO2].ToString().Trim();
                this.cB_IAIDOUSLIP.SelectedValue = dsP.Tables[Tablename.IAI].Rows[0][IAI.DOUSLIP].ToString().Trim();
                this.tB_IAIMANAGERNAME.Text = dsP.Tables[Tablename.IAI].Rows[0][IAI.MANAGERNAME].ToString().Trim();
                this.cB_IAIRIMIND.SelectedValue = dsP.Tables[Tablename.IAI].Rows[0][IAI.RIMIND].ToString().Trim();
            }
            else
            {
                // Without a loan row, the fields are blanked so values from the previous row do
                // not carry over.
                this.tB_IAIBARGAINNO1.Text = "";
                this.tB_IAIBARGAINNO2.Text = "";
                this.cB_IAIDOUSLIP.SelectedValue = "";
                this.tB_IAIMANAGERNAME.Text = "";
                this.cB_IAIRIMIND.SelectedValue = "";
            }
            // A null selection means the stored value has no matching list item or no loan row
            // exists; "1" is shown then.
            if (cB_IAIRIMIND.SelectedValue == null)
            {
                cB_IAIRIMIND.SelectedValue = "1";
            }
            // The assignments above raise TextChanged and SelectedValueChanged, which reach
            // SelectChanged. Resetting here keeps a freshly loaded row from counting as edited.
            ifModifyIAI = ifModifyIID = false;
        }

        /// <summary>
        /// Builds at most one save row from the displayed policy row, with every column trimmed and
        /// the edited agent code put in. The shown row in Ds is changed only once the save is
        /// confirmed.
        /// </summary>
        private void SaveIID()
        {
            DataTable iidSav_Tab = dsSaveIID.Tables[TM];
            // Cleared first so the set never holds more than the current row.
            iidSav_Tab.Rows.Clear();
            if (ifModifyIID)
            {
                DataRow iidRow = iidSav_Tab.NewRow();
                for (int i = 0; i < iidSav_Tab.Columns.Count; i++)
                    iidRow[i] = Ds.Tables[TM].Rows[rowSIdx][i].ToString().Trim();
                iidRow[IID.IIDAGENTNO] = tB_IIDAGENTNO.Text.Trim();
                iidSav_Tab.Rows.Add(iidRow);
                // Resetting the flag means the same edit is not offered again if the user declines
                // it.
                ifModifyIID = false;
            }
        }

        private void SaveIAI()
        {
            DataTable iaiSav_Tab = dsSaveIAI.Tables[Tablename.IAI];
            iaiSav_Tab.Rows.Clear();
            if (ifModifyIAI)
            {
                DataRow iaiRow = iaiSav_Tab.NewRow();
                // The keys are recovered from the bracketed display texts as in DispSelRow, so
                // they match the row that was loaded there.
                iaiRow[IAI.CORPNO] = this.tB_IIDCORPNO.Text.Substring(1, 4);
                iaiRow[IAI.PRODUCTNO] = tB_IIDPRODNO.Text.Substring(1, 5);
                iaiRow[IAI.SLIPNO] = tB_IIDSLIPNO.Text;
                // With no selection, the column keeps its default value.
                if (cB_IAIDOUSLIP.SelectedValue != null)
                {
                    iaiRow[IAI.DOUSLIP] = (cB_IAIDOUSLIP.SelectedValue).ToString();
                }
                if (cB_IAIRIMIND.SelectedValue != null)
                {
                    iaiRow[IAI.RIMIND] = (cB_IAIRIMIND.SelectedValue).ToString();
                }
                iaiRow[IAI.BARGAINNO1] = tB_IAIBARGAINNO1.Text;
                iaiRow[IAI.BARGAINNO2] = tB_IAIBARGAINNO2.Text;
                iaiRow[IAI.MANAGERNO] = "";
                iaiRow[IAI.MANAGERNAME] = tB_IAIMANAGERNAME.Text;
                iaiSav_Tab.Rows.Add(iaiRow);
                ifModifyIAI = false;
            }            
        }
      
        /// <summary>
        /// Nothing is saved when the button is disabled, so users without edit rights never get the
        /// prompt. The modified flags stay set, though. When saveable is false (between 8:00 and
        /// 17:00 below level 01) the pending rows are dropped without the prompt. Returns whether
        /// rows were stored.
        /// </summary>
        public bool SaveData()
        {
            if (!btnSave.Enabled)
            {
                return false;
            }

            // Both calls reset their flags, so after this point the pending work lives only in the
            // two save sets.
            SaveIID();
            SaveIAI();
            if (dsSaveIAI.Tables[0].Rows.Count > 0 || dsSaveIID.Tables[0].Rows.Count > 0)
            {
                if (saveable && MessageBox.Show("保单标志更改是否保存?", "问题", MessageBoxButtons.YesNo
                    , MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (dsSaveIAI.Tables[0].Rows.Count > 0)
                    {
                        DataOperate.UpdateDataSet(dsSaveIAI);
                    }

                    if (dsSaveIID.Tables[0].Rows.Count > 0)
                    {
                        DataOperate.UpdateDataSet(dsSaveIID);
                        // Ds is updated only after the store, so showing this row again displays
                        // the saved agent code.
                        Ds.Tables[TM].Rows[rowSIdx][IID.IIDAGENTNO] = this.tB_IIDAGENTNO.Text.Trim();
                    }

                    // The log entry names the row by the slip number shown on screen.
                    LogServer.CurrentLogServer.WriteDBLog(
                                            InsuranceManaForm.theUser,
                                            LogType.OPERATION,
                                                BusinessLogModule.ORGANIZE_MANAGE,
                                                BusinessLogOperate.SETTING,
                                                "修改了保单号为" + tB_IIDSLIPNO.Text + "的保单信息");
                    return true;
                }
                else
                {
                    // On "No" the pending rows are dropped.
                    dsSaveIID.Tables[0].Rows.Clear();
                    dsSaveIAI.Tables[0].Rows.Clear();
                }
            }
            return false;
        }

        private void SelectChanged(object sender, System.EventArgs e)
        {
            // The agent code is the only edited IID field, so every other text box and every wired
            // combo belongs to the loan record.
            if (sender is TextBox)
            {
                if (sender == tB_IIDAGENTNO)
                {
                    ifModifyIID = true;
                }
                else
                {
                    ifModifyIAI = true;
                }
            }
            else
            {
                ifModifyIAI = true;
            }
        }

        private void Display_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Brings the form forward before the prompt that SaveData may show, so unsaved edits
            // are offered on close.
            this.Activate();
            SaveData();
        }

        /// <summary>
        /// When saveable is false the message is shown here; SaveData would store nothing then.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!saveable)
            {
                MessageBox.Show("在8:00至17:00之间不能进行设置！");
            }            
            else
            {
                // False also covers the case with nothing to save or a No answer, so the success
                // message appears only when rows were stored.
                if (this.SaveData())
                {
                    MessageBox.Show("保存成功！");
                }
            }

        }
    }
}
