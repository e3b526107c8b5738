namespace 数据记录仪配置工具
{
    partial class frmAbout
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
            this.lbl名称 = new System.Windows.Forms.Label();
            this.lbl版本 = new System.Windows.Forms.Label();
            this.btn确定 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl名称
            // 
            this.lbl名称.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lbl名称.Location = new System.Drawing.Point(12, 20);
            this.lbl名称.Name = "lbl名称";
            this.lbl名称.Size = new System.Drawing.Size(296, 24);
            this.lbl名称.TabIndex = 0;
            this.lbl名称.Text = "数据记录仪配置工具";
            this.lbl名称.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl版本
            // 
            this.lbl版本.Location = new System.Drawing.Point(12, 54);
            this.lbl版本.Name = "lbl版本";
            this.lbl版本.Size = new System.Drawing.Size(296, 20);
            this.lbl版本.TabIndex = 1;
            this.lbl版本.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn确定
            // 
            this.btn确定.Location = new System.Drawing.Point(122, 90);
            this.btn确定.Name = "btn确定";
            this.btn确定.Size = new System.Drawing.Size(76, 26);
            this.btn确定.TabIndex = 2;
            this.btn确定.Text = "确定";
            this.btn确定.UseVisualStyleBackColor = true;
            this.btn确定.Click += new System.EventHandler(this.btn确定_Click);
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btn确定;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 130);
            this.Controls.Add(this.lbl名称);
            this.Controls.Add(this.lbl版本);
            this.Controls.Add(this.btn确定);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于程序";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbl名称;
        private System.Windows.Forms.Label lbl版本;
        private System.Windows.Forms.Button btn确定;
    }
}
