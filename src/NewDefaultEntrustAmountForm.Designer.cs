namespace O.Menu.Trade.FutureIns
{
    partial class NewDefaultEntrustAmountForm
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
            this.cmb代码 = new O.DerCommon.ComboFuturesContract();
            this.num手数 = new O.BizControl.BaseControl.OLabelNumericEditor();
            this.txt快捷代码 = new O.BizControl.BaseControl.OLabelTextBox();
            this.separateLabel1 = new O.BizControl.BaseControl.OSeparateLabel();
            this.cmb维度 = new O.BizControl.BaseControl.OLabelComboBox();
            this.cmb品种 = new O.BizControl.ComboDictionary();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.EnabledValidate = true;
            this.btnOK.Location = new System.Drawing.Point(117, 199);
            this.btnOK.TabIndex = 6;
            this.btnOK.ValidateGroup = "DefaultEntrustAmount";
            this.btnOK.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(211, 199);
            this.btnCancel.TabIndex = 7;
            // 
            // oSeparateLabel1
            // 
            this.oSeparateLabel1.Location = new System.Drawing.Point(-6, 355);
            // 
            // cmb代码
            // 
            this.cmb代码.AllowEmpty = false;
            this.cmb代码.EmptyTextTip1 = null;
            this.cmb代码.EmptyTextTip2 = null;
            this.cmb代码.EnableInstantValidation = true;
            this.cmb代码.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmb代码.Location = new System.Drawing.Point(23, 101);
            this.cmb代码.Margin = new System.Windows.Forms.Padding(0);
            this.cmb代码.Name = "cmb代码";
            this.cmb代码.OrderMode = default(O.DerCommon.FuturesOrderMode);
            this.cmb代码.Size = new System.Drawing.Size(251, 28);
            this.cmb代码.TabIndex = 2;
            // 
            // num手数
            // 
            this.num手数.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10F);
            this.num手数.LabelText = "手数";
            this.num手数.LabelUnitWidth = 25;
            this.num手数.Location = new System.Drawing.Point(22, 138);
            this.num手数.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.num手数.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.num手数.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num手数.Name = "num手数";
            this.num手数.Size = new System.Drawing.Size(251, 28);
            this.num手数.TabIndex = 3;
            this.num手数.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txt快捷代码
            // 
            this.txt快捷代码.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10F);
            this.txt快捷代码.FontSizeType = default(O.BizControl.BaseControl.FontSizeType);
            this.txt快捷代码.LabelText = "快捷代码";
            this.txt快捷代码.Location = new System.Drawing.Point(22, 138);
            this.txt快捷代码.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt快捷代码.MaxLength = 5;
            this.txt快捷代码.Name = "txt快捷代码";
            this.txt快捷代码.Size = new System.Drawing.Size(251, 28);
            this.txt快捷代码.TabIndex = 4;
            this.txt快捷代码.Visible = false;
            // 
            // separateLabel1
            // 
            this.separateLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separateLabel1.Location = new System.Drawing.Point(-2, 188);
            this.separateLabel1.Name = "separateLabel1";
            this.separateLabel1.Size = new System.Drawing.Size(307, 1);
            this.separateLabel1.TabIndex = 5;
            this.separateLabel1.UseBorderColorStyle = true;
            // 
            // cmb维度
            // 
            this.cmb维度.AllItemValue = "-1";
            this.cmb维度.AllowEmpty = false;
            this.cmb维度.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10F);
            this.cmb维度.ItemIndex = 0;
            this.cmb维度.LabelText = "维度";
            this.cmb维度.Location = new System.Drawing.Point(22, 62);
            this.cmb维度.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmb维度.Name = "cmb维度";
            this.cmb维度.Size = new System.Drawing.Size(251, 28);
            this.cmb维度.TabIndex = 8;
            // 
            // cmb品种
            // 
            this.cmb品种.DictionaryNo = 610404;
            this.cmb品种.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10F);
            this.cmb品种.LabelText = "品种";
            this.cmb品种.Location = new System.Drawing.Point(23, 101);
            this.cmb品种.Name = "cmb品种";
            this.cmb品种.Size = new System.Drawing.Size(251, 28);
            this.cmb品种.TabIndex = 9;
            // 
            // NewDefaultEntrustAmountForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 235);
            this.Controls.Add(this.cmb品种);
            this.Controls.Add(this.cmb维度);
            this.Controls.Add(this.separateLabel1);
            this.Controls.Add(this.num手数);
            this.Controls.Add(this.cmb代码);
            this.Controls.Add(this.txt快捷代码);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "NewDefaultEntrustAmountForm";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 50);
            this.Text = "新增默认委托数量";
            this.Controls.SetChildIndex(this.oSeparateLabel1, 0);
            this.Controls.SetChildIndex(this.txt快捷代码, 0);
            this.Controls.SetChildIndex(this.cmb代码, 0);
            this.Controls.SetChildIndex(this.num手数, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.separateLabel1, 0);
            this.Controls.SetChildIndex(this.cmb维度, 0);
            this.Controls.SetChildIndex(this.cmb品种, 0);
            this.ResumeLayout(false);
        }

        private O.DerCommon.ComboFuturesContract cmb代码;
        private O.BizControl.BaseControl.OLabelNumericEditor num手数;
        private O.BizControl.BaseControl.OLabelTextBox txt快捷代码;
        private O.BizControl.BaseControl.OSeparateLabel separateLabel1;
        private O.BizControl.BaseControl.OLabelComboBox cmb维度;
        private O.BizControl.ComboDictionary cmb品种;
    }
}
