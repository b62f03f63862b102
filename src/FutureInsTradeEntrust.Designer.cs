namespace O.Menu.Trade.FutureIns
{
    partial class FutureInsTradeEntrust
    {
        /// <summary>
        /// 设计器使用的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                FutureInsParam.Intance.ParamChangedEvent -= Intance_ParamChangedEvent;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.entQryPanel = new O.BizControl.Derivative.EntrustTreeQueryPanel();
            this.SuspendLayout();
            // 
            // entQueryPanel
            // 
            this.entQryPanel.BottomSplitLineVisible = true;
            this.entQryPanel.BottomToolBarVisible = true;
            this.entQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entQryPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.entQryPanel.Location = new System.Drawing.Point(0, 0);
            this.entQryPanel.Name = "entQueryPanel";
            this.entQryPanel.Size = new System.Drawing.Size(937, 516);
            this.entQryPanel.TabIndex = 0;
            this.entQryPanel.TopSplitLineVisible = true;
            this.entQryPanel.TopToolBarVisible = true;
            this.entQryPanel.TreeGridName = "";
            // 
            // FutureInsTradeEntrust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.entQryPanel);
            this.Name = "FutureInsTradeEntrust";
            this.Size = new System.Drawing.Size(937, 516);
            this.ResumeLayout(false);
        }

        #endregion

        private O.BizControl.Derivative.EntrustTreeQueryPanel entQryPanel;
    }
}
