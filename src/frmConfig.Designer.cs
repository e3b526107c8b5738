namespace 数据记录仪配置工具
{
    partial class frmConfig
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

        private void InitializeComponent()
        {
            this.grp从机公共参数 = new System.Windows.Forms.GroupBox();
            this.lbl从机地址 = new System.Windows.Forms.Label();
            this.cmb从机地址 = new System.Windows.Forms.ComboBox();
            this.lbl起始地址 = new System.Windows.Forms.Label();
            this.txt起始地址 = new System.Windows.Forms.TextBox();
            this.lbl寄存器数量 = new System.Windows.Forms.Label();
            this.cmb寄存器数量 = new System.Windows.Forms.ComboBox();
            this.lbl功能码 = new System.Windows.Forms.Label();
            this.cmb功能码 = new System.Windows.Forms.ComboBox();
            this.lbl读取设备超时时间 = new System.Windows.Forms.Label();
            this.cmb读取设备超时时间 = new System.Windows.Forms.ComboBox();
            this.btn新增修改从机 = new System.Windows.Forms.Button();
            this.dgv_从机参数 = new System.Windows.Forms.DataGridView();
            this.dgv_序号_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_起始地址_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据类型_从机参数 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgv_数据列名称_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据大小端_从机参数 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgv_高低字节交换_从机参数 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgv_记录格式_从机参数 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgv_小数位数_从机参数 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgv_数据格式化宽度_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据前缀_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_数据后缀_从机参数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grp从机公共参数.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_从机参数)).BeginInit();
            this.SuspendLayout();
            // 
            // grp从机公共参数
            // 
            this.grp从机公共参数.Controls.Add(this.lbl从机地址);
            this.grp从机公共参数.Controls.Add(this.cmb从机地址);
            this.grp从机公共参数.Controls.Add(this.lbl起始地址);
            this.grp从机公共参数.Controls.Add(this.txt起始地址);
            this.grp从机公共参数.Controls.Add(this.lbl寄存器数量);
            this.grp从机公共参数.Controls.Add(this.cmb寄存器数量);
            this.grp从机公共参数.Controls.Add(this.lbl功能码);
            this.grp从机公共参数.Controls.Add(this.cmb功能码);
            this.grp从机公共参数.Controls.Add(this.lbl读取设备超时时间);
            this.grp从机公共参数.Controls.Add(this.cmb读取设备超时时间);
            this.grp从机公共参数.Controls.Add(this.btn新增修改从机);
            this.grp从机公共参数.Dock = System.Windows.Forms.DockStyle.Top;
            this.grp从机公共参数.Location = new System.Drawing.Point(0, 0);
            this.grp从机公共参数.Name = "grp从机公共参数";
            this.grp从机公共参数.Size = new System.Drawing.Size(884, 52);
            this.grp从机公共参数.TabIndex = 0;
            this.grp从机公共参数.TabStop = false;
            this.grp从机公共参数.Text = "序号:";
            // 
            // lbl从机地址
            // 
            this.lbl从机地址.AutoSize = true;
            this.lbl从机地址.Location = new System.Drawing.Point(8, 24);
            this.lbl从机地址.Name = "lbl从机地址";
            this.lbl从机地址.Text = "从机地址:";
            // 
            // cmb从机地址
            // 
            this.cmb从机地址.Location = new System.Drawing.Point(72, 20);
            this.cmb从机地址.Name = "cmb从机地址";
            this.cmb从机地址.Size = new System.Drawing.Size(60, 20);
            this.cmb从机地址.TabIndex = 0;
            // 
            // lbl起始地址
            // 
            this.lbl起始地址.AutoSize = true;
            this.lbl起始地址.Location = new System.Drawing.Point(142, 24);
            this.lbl起始地址.Name = "lbl起始地址";
            this.lbl起始地址.Text = "起始地址:";
            // 
            // txt起始地址
            // 
            this.txt起始地址.Location = new System.Drawing.Point(206, 20);
            this.txt起始地址.Name = "txt起始地址";
            this.txt起始地址.Size = new System.Drawing.Size(70, 20);
            this.txt起始地址.TabIndex = 1;
            this.txt起始地址.TextChanged += new System.EventHandler(this.txt起始地址_TextChanged);
            // 
            // lbl寄存器数量
            // 
            this.lbl寄存器数量.AutoSize = true;
            this.lbl寄存器数量.Location = new System.Drawing.Point(286, 24);
            this.lbl寄存器数量.Name = "lbl寄存器数量";
            this.lbl寄存器数量.Text = "寄存器数量:";
            // 
            // cmb寄存器数量
            // 
            this.cmb寄存器数量.Location = new System.Drawing.Point(362, 20);
            this.cmb寄存器数量.Name = "cmb寄存器数量";
            this.cmb寄存器数量.Size = new System.Drawing.Size(60, 20);
            this.cmb寄存器数量.TabIndex = 2;
            this.cmb寄存器数量.TextChanged += new System.EventHandler(this.cmb寄存器数量_TextChanged);
            // 
            // lbl功能码
            // 
            this.lbl功能码.AutoSize = true;
            this.lbl功能码.Location = new System.Drawing.Point(432, 24);
            this.lbl功能码.Name = "lbl功能码";
            this.lbl功能码.Text = "功能码:";
            // 
            // cmb功能码
            // 
            this.cmb功能码.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04"});
            this.cmb功能码.Location = new System.Drawing.Point(484, 20);
            this.cmb功能码.Name = "cmb功能码";
            this.cmb功能码.Size = new System.Drawing.Size(50, 20);
            this.cmb功能码.TabIndex = 3;
            // 
            // lbl读取设备超时时间
            // 
            this.lbl读取设备超时时间.AutoSize = true;
            this.lbl读取设备超时时间.Location = new System.Drawing.Point(544, 24);
            this.lbl读取设备超时时间.Name = "lbl读取设备超时时间";
            this.lbl读取设备超时时间.Text = "超时(毫秒):";
            // 
            // cmb读取设备超时时间
            // 
            this.cmb读取设备超时时间.Items.AddRange(new object[] {
            "100",
            "200",
            "500",
            "1000",
            "2000",
            "5000"});
            this.cmb读取设备超时时间.Location = new System.Drawing.Point(618, 20);
            this.cmb读取设备超时时间.Name = "cmb读取设备超时时间";
            this.cmb读取设备超时时间.Size = new System.Drawing.Size(70, 20);
            this.cmb读取设备超时时间.TabIndex = 4;
            // 
            // btn新增修改从机
            // 
            this.btn新增修改从机.Location = new System.Drawing.Point(702, 17);
            this.btn新增修改从机.Name = "btn新增修改从机";
            this.btn新增修改从机.Size = new System.Drawing.Size(90, 26);
            this.btn新增修改从机.TabIndex = 5;
            this.btn新增修改从机.Text = "新增";
            this.btn新增修改从机.UseVisualStyleBackColor = true;
            this.btn新增修改从机.Click += new System.EventHandler(this.btn新增修改从机_Click);
            // 
            // dgv_从机参数
            // 
            this.dgv_从机参数.AllowUserToAddRows = false;
            this.dgv_从机参数.AllowUserToDeleteRows = false;
            this.dgv_从机参数.AllowUserToResizeRows = false;
            this.dgv_从机参数.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_从机参数.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_从机参数.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_序号_从机参数,
            this.dgv_起始地址_从机参数,
            this.dgv_数据类型_从机参数,
            this.dgv_数据列名称_从机参数,
            this.dgv_数据大小端_从机参数,
            this.dgv_高低字节交换_从机参数,
            this.dgv_记录格式_从机参数,
            this.dgv_小数位数_从机参数,
            this.dgv_数据格式化宽度_从机参数,
            this.dgv_数据前缀_从机参数,
            this.dgv_数据后缀_从机参数});
            this.dgv_从机参数.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_从机参数.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_从机参数.Location = new System.Drawing.Point(0, 52);
            this.dgv_从机参数.Name = "dgv_从机参数";
            this.dgv_从机参数.RowHeadersVisible = false;
            this.dgv_从机参数.RowTemplate.Height = 23;
            this.dgv_从机参数.Size = new System.Drawing.Size(884, 409);
            this.dgv_从机参数.TabIndex = 1;
            this.dgv_从机参数.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_从机参数_CellValueChanged);
            this.dgv_从机参数.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_从机参数_CurrentCellDirtyStateChanged);
            // 
            // dgv_序号_从机参数
            // 
            this.dgv_序号_从机参数.HeaderText = "序号";
            this.dgv_序号_从机参数.Name = "dgv_序号_从机参数";
            this.dgv_序号_从机参数.ReadOnly = true;
            this.dgv_序号_从机参数.Width = 50;
            // 
            // dgv_起始地址_从机参数
            // 
            this.dgv_起始地址_从机参数.HeaderText = "起始地址";
            this.dgv_起始地址_从机参数.Name = "dgv_起始地址_从机参数";
            this.dgv_起始地址_从机参数.ReadOnly = true;
            this.dgv_起始地址_从机参数.Width = 70;
            // 
            // dgv_数据类型_从机参数
            // 
            this.dgv_数据类型_从机参数.HeaderText = "数据类型";
            this.dgv_数据类型_从机参数.Items.AddRange(new object[] {
            "16位有符号",
            "16位无符号",
            "32位有符号",
            "32位无符号",
            "64位有符号",
            "64位无符号",
            "32位浮点数",
            "64位双精度",
            "---"});
            this.dgv_数据类型_从机参数.Name = "dgv_数据类型_从机参数";
            this.dgv_数据类型_从机参数.Width = 100;
            // 
            // dgv_数据列名称_从机参数
            // 
            this.dgv_数据列名称_从机参数.HeaderText = "数据列名称";
            this.dgv_数据列名称_从机参数.Name = "dgv_数据列名称_从机参数";
            this.dgv_数据列名称_从机参数.Width = 110;
            // 
            // dgv_数据大小端_从机参数
            // 
            this.dgv_数据大小端_从机参数.HeaderText = "数据大小端";
            this.dgv_数据大小端_从机参数.Items.AddRange(new object[] {
            "大端",
            "小端",
            "---"});
            this.dgv_数据大小端_从机参数.Name = "dgv_数据大小端_从机参数";
            this.dgv_数据大小端_从机参数.Width = 80;
            // 
            // dgv_高低字节交换_从机参数
            // 
            this.dgv_高低字节交换_从机参数.HeaderText = "高低字节交换";
            this.dgv_高低字节交换_从机参数.Items.AddRange(new object[] {
            "不交换",
            "要交换",
            "---"});
            this.dgv_高低字节交换_从机参数.Name = "dgv_高低字节交换_从机参数";
            this.dgv_高低字节交换_从机参数.Width = 90;
            // 
            // dgv_记录格式_从机参数
            // 
            this.dgv_记录格式_从机参数.HeaderText = "记录格式";
            this.dgv_记录格式_从机参数.Items.AddRange(new object[] {
            "10进制",
            "16进制",
            "---"});
            this.dgv_记录格式_从机参数.Name = "dgv_记录格式_从机参数";
            this.dgv_记录格式_从机参数.Width = 70;
            // 
            // dgv_小数位数_从机参数
            // 
            this.dgv_小数位数_从机参数.HeaderText = "小数位数";
            this.dgv_小数位数_从机参数.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "---"});
            this.dgv_小数位数_从机参数.Name = "dgv_小数位数_从机参数";
            this.dgv_小数位数_从机参数.Width = 70;
            // 
            // dgv_数据格式化宽度_从机参数
            // 
            this.dgv_数据格式化宽度_从机参数.HeaderText = "数据格式化宽度";
            this.dgv_数据格式化宽度_从机参数.Name = "dgv_数据格式化宽度_从机参数";
            this.dgv_数据格式化宽度_从机参数.Width = 100;
            // 
            // dgv_数据前缀_从机参数
            // 
            this.dgv_数据前缀_从机参数.HeaderText = "数据前缀";
            this.dgv_数据前缀_从机参数.Name = "dgv_数据前缀_从机参数";
            this.dgv_数据前缀_从机参数.Width = 70;
            // 
            // dgv_数据后缀_从机参数
            // 
            this.dgv_数据后缀_从机参数.HeaderText = "数据后缀";
            this.dgv_数据后缀_从机参数.Name = "dgv_数据后缀_从机参数";
            this.dgv_数据后缀_从机参数.Width = 70;
            // 
            // frmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 461);
            this.Controls.Add(this.dgv_从机参数);
            this.Controls.Add(this.grp从机公共参数);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.ShowInTaskbar = false;
            this.Text = "从机";
            this.Load += new System.EventHandler(this.frmConfig_Load);
            this.grp从机公共参数.ResumeLayout(false);
            this.grp从机公共参数.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_从机参数)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.GroupBox grp从机公共参数;
        private System.Windows.Forms.Label lbl从机地址;
        public System.Windows.Forms.ComboBox cmb从机地址;
        private System.Windows.Forms.Label lbl起始地址;
        public System.Windows.Forms.TextBox txt起始地址;
        private System.Windows.Forms.Label lbl寄存器数量;
        public System.Windows.Forms.ComboBox cmb寄存器数量;
        private System.Windows.Forms.Label lbl功能码;
        public System.Windows.Forms.ComboBox cmb功能码;
        private System.Windows.Forms.Label lbl读取设备超时时间;
        public System.Windows.Forms.ComboBox cmb读取设备超时时间;
        public System.Windows.Forms.Button btn新增修改从机;
        public System.Windows.Forms.DataGridView dgv_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_序号_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_起始地址_从机参数;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgv_数据类型_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据列名称_从机参数;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgv_数据大小端_从机参数;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgv_高低字节交换_从机参数;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgv_记录格式_从机参数;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgv_小数位数_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据格式化宽度_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据前缀_从机参数;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_数据后缀_从机参数;
    }
}
