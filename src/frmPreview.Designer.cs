namespace 数据记录仪配置工具
{
    partial class frmPreview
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
            this.dgw预览 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgw预览)).BeginInit();
            this.SuspendLayout();
            // 
            // dgw预览
            // 
            this.dgw预览.AllowUserToAddRows = false;
            this.dgw预览.AllowUserToDeleteRows = false;
            this.dgw预览.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgw预览.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgw预览.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgw预览.Location = new System.Drawing.Point(0, 0);
            this.dgw预览.Name = "dgw预览";
            this.dgw预览.ReadOnly = true;
            this.dgw预览.RowHeadersVisible = false;
            this.dgw预览.Size = new System.Drawing.Size(884, 561);
            this.dgw预览.TabIndex = 0;
            // 
            // frmPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.dgw预览);
            this.Name = "frmPreview";
            this.ShowInTaskbar = false;
            this.Text = "预览从机";
            ((System.ComponentModel.ISupportInitialize)(this.dgw预览)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.DataGridView dgw预览;
    }
}
