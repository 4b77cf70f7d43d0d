namespace SOLMEREN.B2I
{
    partial class NewOrganListForm1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.listboxAllOrgan = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listboxSelectedOrgan = new System.Windows.Forms.ListBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.radioButtonSelf = new System.Windows.Forms.RadioButton();
            this.radioButtonLower = new System.Windows.Forms.RadioButton();
            this.radioButtonLowest = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listboxAllOrgan
            // 
            this.listboxAllOrgan.FormattingEnabled = true;
            this.listboxAllOrgan.ItemHeight = 12;
            this.listboxAllOrgan.Location = new System.Drawing.Point(12, 76);
            this.listboxAllOrgan.Name = "listboxAllOrgan";
            this.listboxAllOrgan.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listboxAllOrgan.Size = new System.Drawing.Size(243, 424);
            this.listboxAllOrgan.TabIndex = 0;
            this.listboxAllOrgan.DoubleClick += new System.EventHandler(this.listboxAllOrgan_DoubleClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(282, 98);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(87, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(282, 187);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(87, 23);
            this.btnAddAll.TabIndex = 2;
            this.btnAddAll.Text = "添加全部";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(282, 263);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(87, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "移除";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(282, 345);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(87, 23);
            this.btnRemoveAll.TabIndex = 3;
            this.btnRemoveAll.Text = "移除全部";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "备选项:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(383, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "已选项:";
            // 
            // listboxSelectedOrgan
            // 
            this.listboxSelectedOrgan.FormattingEnabled = true;
            this.listboxSelectedOrgan.ItemHeight = 12;
            this.listboxSelectedOrgan.Location = new System.Drawing.Point(385, 76);
            this.listboxSelectedOrgan.Name = "listboxSelectedOrgan";
            this.listboxSelectedOrgan.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listboxSelectedOrgan.Size = new System.Drawing.Size(243, 424);
            this.listboxSelectedOrgan.TabIndex = 0;
            this.listboxSelectedOrgan.DoubleClick += new System.EventHandler(this.listboxSelectedOrgan_DoubleClick);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(282, 418);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(87, 23);
            this.btnSubmit.TabIndex = 5;
            this.btnSubmit.Text = "完成";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // radioButtonSelf
            // 
            this.radioButtonSelf.AutoSize = true;
            this.radioButtonSelf.Location = new System.Drawing.Point(31, 20);
            this.radioButtonSelf.Name = "radioButtonSelf";
            this.radioButtonSelf.Size = new System.Drawing.Size(47, 16);
            this.radioButtonSelf.TabIndex = 6;
            this.radioButtonSelf.Text = "本级";
            this.radioButtonSelf.UseVisualStyleBackColor = true;
            // 
            // radioButtonLower
            // 
            this.radioButtonLower.AutoSize = true;
            this.radioButtonLower.Location = new System.Drawing.Point(128, 20);
            this.radioButtonLower.Name = "radioButtonLower";
            this.radioButtonLower.Size = new System.Drawing.Size(59, 16);
            this.radioButtonLower.TabIndex = 7;
            this.radioButtonLower.Text = "下一级";
            this.radioButtonLower.UseVisualStyleBackColor = true;
            // 
            // radioButtonLowest
            // 
            this.radioButtonLowest.AutoSize = true;
            this.radioButtonLowest.Location = new System.Drawing.Point(239, 20);
            this.radioButtonLowest.Name = "radioButtonLowest";
            this.radioButtonLowest.Size = new System.Drawing.Size(59, 16);
            this.radioButtonLowest.TabIndex = 8;
            this.radioButtonLowest.Text = "下二级";
            this.radioButtonLowest.UseVisualStyleBackColor = true;
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Location = new System.Drawing.Point(343, 20);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(113, 16);
            this.radioButtonAll.TabIndex = 9;
            this.radioButtonAll.Text = "下一级 + 下二级";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonAll);
            this.groupBox1.Controls.Add(this.radioButtonSelf);
            this.groupBox1.Controls.Add(this.radioButtonLower);
            this.groupBox1.Controls.Add(this.radioButtonLowest);
            this.groupBox1.Location = new System.Drawing.Point(14, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(533, 45);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "级别选择";
            // 
            // NewOrganListForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(649, 508);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.listboxSelectedOrgan);
            this.Controls.Add(this.listboxAllOrgan);
            this.Name = "NewOrganListForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "机构选择窗口";
            this.Load += new System.EventHandler(this.NewOrganListForm1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewOrganListForm1_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listboxAllOrgan;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox listboxSelectedOrgan;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.RadioButton radioButtonSelf;
        private System.Windows.Forms.RadioButton radioButtonLower;
        private System.Windows.Forms.RadioButton radioButtonLowest;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
