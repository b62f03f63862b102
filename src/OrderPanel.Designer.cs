namespace O.Menu.Trade.FutureIns
{
    partial class OrderPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region OrderPanel Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbnumInsPrice = new O.BizControl.BaseControl.OLabelNumericUpDown();
            this.hsLabel4 = new O.BizControl.BaseControl.OLabel();
            this.oLinkLabel1 = new O.BizControl.BaseControl.OButton();
            this.btnReset = new O.BizControl.BaseControl.OFlatButtonH30();
            this.splEntAmountType = new O.BizControl.BaseControl.OFlatSplitButton();
            this.labShijiaTip = new O.BizControl.BaseControl.OLabel();
            this.btnOk = new O.BizControl.BaseControl.OFlatButtonH30();
            this.comboContract = new O.DerCommon.ComboFuturesContract();
            this.lbnumInsAmount = new O.BizControl.BaseControl.OLabelNumericUpDown();
            this.splEntrustPriceType = new O.BizControl.BaseControl.OFlatSplitButton();
            this.labPriceCmpDir = new O.BizControl.BaseControl.OLabel();
            this.comboAsset = new O.BizControl.OComboAsset();
            this.comboFund = new O.BizControl.ComboFund();
            this.futureDirection = new O.DerCommon.FutureDirectionSelected();
            this.picBox = new O.BizControl.BaseControl.OPictureBox();
            this.ckbShiftPosition = new O.BizControl.BaseControl.OCheckBox();
            this.ckbHedge = new O.BizControl.BaseControl.OCheckBox();
            this.ckbArbi = new O.BizControl.BaseControl.OCheckBox();
            this.labPrice = new O.BizControl.BaseControl.OLabel();
            this.labKeyong = new O.BizControl.BaseControl.OLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lbnumInsPrice
            // 
            this.lbnumInsPrice.DecimalPlaces = 2;
            this.lbnumInsPrice.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbnumInsPrice.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lbnumInsPrice.LabelText = "价格";
            this.lbnumInsPrice.LabelUnitWidth = 24;
            this.lbnumInsPrice.Location = new System.Drawing.Point(7, 179);
            this.lbnumInsPrice.MaxAllow = true;
            this.lbnumInsPrice.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.lbnumInsPrice.Name = "lbnumInsPrice";
            this.lbnumInsPrice.Size = new System.Drawing.Size(184, 28);
            this.lbnumInsPrice.TabIndex = 6;
            this.lbnumInsPrice.ThousandsSeparator = true;
            this.btnOk.SetValidateGroup(this.lbnumInsPrice, "validInsAmount");
            this.lbnumInsPrice.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.lbnumInsPrice.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.lbnumInsPrice_HSValidating);
            this.lbnumInsPrice.ValueChanged += new System.EventHandler(this.lbnumInsPrice_ValueChanged);
            this.lbnumInsPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbnumInsPrice_KeyDown);
            this.lbnumInsPrice.Leave += new System.EventHandler(this.lbnumInsPrice_Leave);
            this.lbnumInsPrice.BeforeUpDownEvent += new System.EventHandler<HSUCF.Controls.UpDownEventArgs>(this.lbnumInsPrice_BeforeUpDownEvent);
            // 
            // hsLabel4
            // 
            this.hsLabel4.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hsLabel4.Location = new System.Drawing.Point(222, 213);
            this.hsLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.hsLabel4.Name = "hsLabel4";
            this.hsLabel4.Size = new System.Drawing.Size(12, 26);
            this.hsLabel4.TabIndex = 37;
            this.hsLabel4.Text = "手";
            this.hsLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oLinkLabel1
            // 
            this.oLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.oLinkLabel1.ButtonStyle = O.BizControl.BaseControl.OButtonStyle.StyleParameter;
            this.oLinkLabel1.ForeColorStyle = O.BizControl.BaseControl.BtnForeColorEnum.E_Gray565;
            this.oLinkLabel1.Location = new System.Drawing.Point(66, 307);
            this.oLinkLabel1.Name = "oLinkLabel1";
            this.oLinkLabel1.Size = new System.Drawing.Size(18, 18);
            this.oLinkLabel1.TabIndex = 14;
            this.oLinkLabel1.TabStop = false;
            this.oLinkLabel1.Click += new System.EventHandler(this.h3LinkLabel1_LinkClicked);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.动态;
            this.btnReset.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnReset.Location = new System.Drawing.Point(96, 301);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(50, 30);
            this.btnReset.TabIndex = 10;
            this.btnReset.Text = "清空";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // splEntAmountType
            // 
            this.splEntAmountType.DropDownMode = HSUCF.Controls.SplitButtonDropDownMode.Combo;
            this.splEntAmountType.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.splEntAmountType.Location = new System.Drawing.Point(165, 212);
            this.splEntAmountType.MinimumSize = new System.Drawing.Size(0, 26);
            this.splEntAmountType.Name = "splEntAmountType";
            this.splEntAmountType.RadioStyle = HSUCF.Controls.RadioStyle.SplitButton;
            this.splEntAmountType.Size = new System.Drawing.Size(55, 28);
            this.splEntAmountType.TabIndex = 8;
            this.splEntAmountType.TabStop = false;
            this.splEntAmountType.Text = "全仓";
            this.splEntAmountType.SelectedIndexChanged += new System.EventHandler<HSUCF.Controls.SplitItemEventArgs>(this.splEntAmountType_SelectedIndexChanged);
            this.splEntAmountType.Click += new System.EventHandler(this.splEntAmountType_Click);
            // 
            // labShijiaTip
            // 
            this.labShijiaTip.Location = new System.Drawing.Point(78, 182);
            this.labShijiaTip.Name = "labShijiaTip";
            this.labShijiaTip.Size = new System.Drawing.Size(83, 23);
            this.labShijiaTip.TabIndex = 41;
            this.labShijiaTip.Text = "以最新价委托";
            this.labShijiaTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labShijiaTip.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.委托;
            this.btnOk.EnabledValidate = true;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOk.Location = new System.Drawing.Point(155, 301);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(113, 30);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "买入下单";
            this.btnOk.ValidateGroup = "validInsAmount";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // comboContract
            // 
            this.comboContract.EmptyTextTip1 = null;
            this.comboContract.EmptyTextTip2 = null;
            this.comboContract.EnableInstantValidation = false;
            this.comboContract.EnableWhiteList = false;
            this.comboContract.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboContract.Location = new System.Drawing.Point(7, 82);
            this.comboContract.Margin = new System.Windows.Forms.Padding(0);
            this.comboContract.MarketLimit = "10";
            this.comboContract.Name = "comboContract";
            this.comboContract.OrderMode = O.DerCommon.FuturesOrderMode.固定期货套利模式;
            this.comboContract.Size = new System.Drawing.Size(213, 28);
            this.comboContract.TabIndex = 2;
            this.comboContract.UsableRange = O.BizControl.BaseControl.OUsableRange.Disable;
            this.btnOk.SetValidateFailText(this.comboContract, "期货合约不正确，请选择正确的合约");
            this.btnOk.SetValidateGroup(this.comboContract, "validInsAmount");
            this.comboContract.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.comboContract_HSValidating);
            this.comboContract.HSValueChanged += new System.EventHandler(this.comboContract_HSValueChanged);
            // 
            // lbnumInsAmount
            // 
            this.lbnumInsAmount.DataRangeType = HSUCF.Controls.NumericRangeType.大于零;
            this.lbnumInsAmount.ErrorMessage = "委托数量必须大于0";
            this.lbnumInsAmount.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbnumInsAmount.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lbnumInsAmount.LabelText = "数量";
            this.lbnumInsAmount.LabelUnitWidth = 24;
            this.lbnumInsAmount.Location = new System.Drawing.Point(7, 212);
            this.lbnumInsAmount.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.lbnumInsAmount.Name = "lbnumInsAmount";
            this.lbnumInsAmount.NumericUpDownUnit = "手";
            this.lbnumInsAmount.Size = new System.Drawing.Size(159, 28);
            this.lbnumInsAmount.TabIndex = 7;
            this.btnOk.SetValidateFailText(this.lbnumInsAmount, "委托数量必须大于0");
            this.btnOk.SetValidateGroup(this.lbnumInsAmount, "validInsAmount");
            this.lbnumInsAmount.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.lbnumInsAmount_HSValidating);
            this.lbnumInsAmount.ValueChanged += new System.EventHandler(this.lbnumInsAmount_ValueChanged);
            // 
            // splEntrustPriceType
            // 
            this.splEntrustPriceType.FlatSplitButtonStyle = O.BizControl.BaseControl.OFlatSplitButtonStyle.Normal;
            this.splEntrustPriceType.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.splEntrustPriceType.Location = new System.Drawing.Point(10, 179);
            this.splEntrustPriceType.MinimumSize = new System.Drawing.Size(0, 26);
            this.splEntrustPriceType.Name = "splEntrustPriceType";
            this.splEntrustPriceType.Size = new System.Drawing.Size(65, 28);
            this.splEntrustPriceType.TabIndex = 5;
            this.splEntrustPriceType.TabStop = false;
            this.splEntrustPriceType.Text = "价格";
            this.splEntrustPriceType.SelectedIndexChanged += new System.EventHandler<HSUCF.Controls.SplitItemEventArgs>(this.splEntrustPriceType_SelectedIndexChanged);
            // 
            // labPriceCmpDir
            // 
            this.labPriceCmpDir.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labPriceCmpDir.Location = new System.Drawing.Point(193, 181);
            this.labPriceCmpDir.Margin = new System.Windows.Forms.Padding(0);
            this.labPriceCmpDir.Name = "labPriceCmpDir";
            this.labPriceCmpDir.Size = new System.Drawing.Size(12, 26);
            this.labPriceCmpDir.TabIndex = 102;
            this.labPriceCmpDir.Text = "[ ]";
            this.labPriceCmpDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboAsset
            // 
            this.comboAsset.AssetLabelText = "产品";
            this.comboAsset.ComboFund = null;
            this.comboAsset.ComboLabelText = "组合";
            this.comboAsset.EnableLockMode = true;
            this.comboAsset.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.comboAsset.FundID = null;
            this.comboAsset.ItemIndex = -1;
            this.comboAsset.Location = new System.Drawing.Point(7, 49);
            this.comboAsset.MarketLimit = "10";
            this.comboAsset.Name = "comboAsset";
            this.comboAsset.OperateRight = O.BizControl.BaseControl.OperateRight.ReadOnly;
            this.comboAsset.Size = new System.Drawing.Size(267, 28);
            this.comboAsset.TabIndex = 1;
            // 
            // comboFund
            // 
            this.comboFund.CompanyID = null;
            this.comboFund.EnableLockMode = true;
            this.comboFund.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.comboFund.LabelText = "公司名称";
            this.comboFund.Location = new System.Drawing.Point(7, 16);
            this.comboFund.MarketLimit = "10";
            this.comboFund.Name = "comboFund";
            this.comboFund.OperateRight = O.BizControl.BaseControl.OperateRight.ReadOnly;
            this.comboFund.Size = new System.Drawing.Size(267, 28);
            this.comboFund.TabIndex = 0;
            // 
            // futureDirection
            // 
            this.futureDirection.BuyText = "买入";
            this.futureDirection.CloseText = "平仓";
            this.futureDirection.CloseTodayText = "平今";
            this.futureDirection.Direction = 32;
            this.futureDirection.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.futureDirection.LabelText = "买卖方向";
            this.futureDirection.Location = new System.Drawing.Point(75, 114);
            this.futureDirection.Name = "futureDirection";
            this.futureDirection.OpenClose = 2;
            this.futureDirection.OpenText = "开仓";
            this.futureDirection.SellText = "卖出";
            this.futureDirection.Size = new System.Drawing.Size(199, 60);
            this.futureDirection.TabIndex = 4;
            this.futureDirection.BuySellChangedEvent += new O.DerCommon.FutureDirectionSelected.BuySellChanged(this.radBuySell_SelectedIndexChanged);
            this.futureDirection.OpenCloseChangedEvent += new O.DerCommon.FutureDirectionSelected.OpenCloseChanged(this.radOpenClosed_SelectedIndexChanged);
            // 
            // picBox
            // 
            this.picBox.BackColorStyle = O.BizControl.BaseControl.PictureBoxBackColorStyle.TaskWnd_BackColor_FillColor;
            this.picBox.ImageStyle = O.Common.Skin.OSkinManager.ImageSetEnum.ResPriceNum;
            this.picBox.Location = new System.Drawing.Point(0, 0);
            this.picBox.Margin = new System.Windows.Forms.Padding(0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(24, 24);
            this.picBox.TabIndex = 104;
            this.picBox.TabStop = false;
            // 
            // ckbShiftPosition
            // 
            this.ckbShiftPosition.AutoSize = false;
            this.ckbShiftPosition.FontSizeType = O.BizControl.BaseControl.FontSizeType.Control;
            this.ckbShiftPosition.Location = new System.Drawing.Point(226, 129);
            this.ckbShiftPosition.Name = "ckbShiftPosition";
            this.ckbShiftPosition.Size = new System.Drawing.Size(53, 20);
            this.ckbShiftPosition.TabIndex = 108;
            this.ckbShiftPosition.Text = "移仓";
            this.ckbShiftPosition.UseVisualStyleBackColor = false;
            this.ckbShiftPosition.Visible = false;
            // 
            // ckbHedge
            // 
            this.ckbHedge.AutoSize = false;
            this.ckbHedge.FontSizeType = O.BizControl.BaseControl.FontSizeType.Control;
            this.ckbHedge.Location = new System.Drawing.Point(226, 108);
            this.ckbHedge.Name = "ckbHedge";
            this.ckbHedge.ReadOnly = true;
            this.ckbHedge.Size = new System.Drawing.Size(53, 20);
            this.ckbHedge.TabIndex = 107;
            this.ckbHedge.Text = "保值";
            this.ckbHedge.UseVisualStyleBackColor = false;
            this.ckbHedge.CheckedChanged += new System.EventHandler(this.ckbArbi_CheckedChanged);
            // 
            // ckbArbi
            // 
            this.ckbArbi.AutoSize = false;
            this.ckbArbi.FontSizeType = O.BizControl.BaseControl.FontSizeType.Control;
            this.ckbArbi.Location = new System.Drawing.Point(226, 87);
            this.ckbArbi.Name = "ckbArbi";
            this.ckbArbi.ReadOnly = true;
            this.ckbArbi.Size = new System.Drawing.Size(53, 20);
            this.ckbArbi.TabIndex = 106;
            this.ckbArbi.Text = "套利";
            this.ckbArbi.UseVisualStyleBackColor = false;
            this.ckbArbi.CheckedChanged += new System.EventHandler(this.ckbArbi_CheckedChanged);
            // 
            // labPrice
            // 
            this.labPrice.Location = new System.Drawing.Point(206, 187);
            this.labPrice.Name = "labPrice";
            this.labPrice.Size = new System.Drawing.Size(78, 22);
            this.labPrice.TabIndex = 110;
            this.labPrice.Text = "-";
            // 
            // labKeyong
            // 
            this.labKeyong.Location = new System.Drawing.Point(234, 219);
            this.labKeyong.Name = "labKeyong";
            this.labKeyong.Size = new System.Drawing.Size(50, 22);
            this.labKeyong.TabIndex = 111;
            this.labKeyong.Text = "-";
            // 
            // OrderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labKeyong);
            this.Controls.Add(this.labPrice);
            this.Controls.Add(this.ckbShiftPosition);
            this.Controls.Add(this.ckbHedge);
            this.Controls.Add(this.ckbArbi);
            this.Controls.Add(this.picBox);
            this.Controls.Add(this.lbnumInsAmount);
            this.Controls.Add(this.labPriceCmpDir);
            this.Controls.Add(this.futureDirection);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labShijiaTip);
            this.Controls.Add(this.splEntrustPriceType);
            this.Controls.Add(this.splEntAmountType);
            this.Controls.Add(this.lbnumInsPrice);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.oLinkLabel1);
            this.Controls.Add(this.comboAsset);
            this.Controls.Add(this.comboContract);
            this.Controls.Add(this.comboFund);
            this.Controls.Add(this.hsLabel4);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.IsCycleTab = true;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "OrderPanel";
            this.Size = new System.Drawing.Size(287, 334);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private O.BizControl.BaseControl.OLabel hsLabel4;
        private O.BizControl.ComboFund comboFund;
        private O.DerCommon.ComboFuturesContract comboContract;
        private O.BizControl.OComboAsset comboAsset;
        private O.BizControl.BaseControl.OLabelNumericUpDown lbnumInsPrice;
        private O.BizControl.BaseControl.OButton oLinkLabel1;
        private O.BizControl.BaseControl.OFlatButtonH30 btnReset;
        private O.BizControl.BaseControl.OFlatSplitButton splEntAmountType;
        private O.BizControl.BaseControl.OLabel labShijiaTip;
        private O.BizControl.BaseControl.OFlatButtonH30 btnOk;
        private O.BizControl.BaseControl.OFlatSplitButton splEntrustPriceType;
        private O.DerCommon.FutureDirectionSelected futureDirection;
        private O.BizControl.BaseControl.OLabel labPriceCmpDir;
        private O.BizControl.BaseControl.OLabelNumericUpDown lbnumInsAmount;
        private O.BizControl.BaseControl.OPictureBox picBox;
        private O.BizControl.BaseControl.OCheckBox ckbShiftPosition;
        private O.BizControl.BaseControl.OCheckBox ckbHedge;
        private O.BizControl.BaseControl.OCheckBox ckbArbi;
        public OrderModel _entity = new OrderModel();
        private O.BizControl.BaseControl.OLabel labPrice;
        private O.BizControl.BaseControl.OLabel labKeyong;
    }
}
