/*
 * A settings dialog for the trading screen. It copies values from the shared
 * `FutureInsParam.Intance` object into its controls when it loads, lets the user edit them, and
 * writes them back only when OK is clicked. Cancelling leaves the shared parameters as they were.
 * The default hand-number grid is bound to a `List<DefaultHandNum>`. The add and delete handlers
 * change that bound list, and OK stores the list back into the parameters. The shortcut-key tab is
 * run by its own panel, which saves its changes only when OK is clicked.
 */
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.BizControl.GridControls;
using O.Common.Public;
using O.Menu.Ins.DerCommon;
using O.Menu.Ins.DerCommon.KeyBoard;
using O.Menu.Trade.FutureIns.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// The dialog has three tabs: order template, cancel/modify confirmations and shortcut keys.
    /// `btnOK` carries `DialogResult.OK`, so its click handler runs first and the dialog then
    /// closes.
    /// </summary>
    public class InsOptionForm : FlatForm
    {
        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="menuName"></param>
        public InsOptionForm(string menuName)
        {
            InitializeComponent();
            // `InitializeComponent` gives the shortcut panel a default menu name, so the
            // constructor argument must be assigned after that call to replace it.
            this.shortKeyPanel.MenuPanelName = menuName;
        }
        #endregion

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The loading below needs the runtime parameter object, so it is skipped inside the
            // designer.
            if (FormHelper.IsDesignMode())
            {
                return;
            }

            // Only the Value column of the enum key/value list is shown. The selection is held as
            // the enum's integer in string form, and `BtnOK_Click` parses it back.
            lcb_EntrustAmountRound.DataSource = FutureCommonService.GetService().GetKeysValuesFromEnum<EntrustNumFloat>(typeof(EntrustNumFloat), null);
            lcb_EntrustAmountRound.VisibleColumnNames = "Value";
            lcb_EntrustAmountRound.Value = ((int)FutureInsParam.Intance.EntrustFloatInMultiTrade).ToString();
            grdDefaultHandNum.DataSource = FutureInsParam.Intance.DefaultHandNum列表获取();
            // `RiskFocus` is stored 1-based: "1" selects index 0 (Delta分组) and "2" selects index 1
            // (手数分组). `NumberStyles.None` rejects signs and spaces, so "-1" or " 1" throws
            // `FormatException`.
            rblstRiskFocus.SelectedIndex = int.Parse(FutureInsParam.Intance.RiskFocus, System.Globalization.NumberStyles.None) - 1; //设置可用量重点风控方式

            ckb撤单二次确认.Checked = FutureInsParam.Intance.撤单二次确认; //设置撤单二次确认
            ckb撤单成功确认.Checked = FutureInsParam.Intance.撤单申请提交成功后弹出提示框; //设置撤单申报成功提示确认
            ckb改单二次确认.Checked = FutureInsParam.Intance.改单时需要二次确认; //设置改单二次确认
            ckb双击撤单.Checked = FutureInsParam.Intance.启用双击委托撤单功能;  //设置双击委托撤单
            ckb单击改单.Checked = FutureInsParam.Intance.直接点击委托价格进行改单需要二次确认; //设置单击改单需要二次确认
            chk允许拆单.Checked = FutureInsParam.Intance.允许拆单; //设置允许拆单下单

            // Both dropdowns offer only the latest price and the limit price, and their items must
            // be filled before a value can be selected.
            this.drp_buyDefaultPrice.EnumItemsSet<PriceType>(new PriceType[] { PriceType.最新价, PriceType.限价 }, null);
            this.drp_sellDefaultPriceType.EnumItemsSet<PriceType>(new PriceType[] { PriceType.最新价, PriceType.限价 }, null);

            this.drp_buyDefaultPrice.EnumSelectedSet<PriceType>(FutureInsParam.Intance.DefaultBuyPriceType);
            this.drp_sellDefaultPriceType.EnumSelectedSet<PriceType>(FutureInsParam.Intance.DefaultSellPriceType);
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // This reverses the load mapping: index 0 is saved as "1". If no item is selected,
            // index -1 is saved as "0".
            FutureInsParam.Intance.RiskFocus = (rblstRiskFocus.SelectedIndex + 1).ToString();
            // The `as` cast gives null if the grid is bound to anything other than a
            // `List<DefaultHandNum>`.
            FutureInsParam.Intance.DefaultHandNum设置列表 = grdDefaultHandNum.DataSource as List<DefaultHandNum>;
            FutureInsParam.Intance.撤单二次确认 = ckb撤单二次确认.Checked;
            FutureInsParam.Intance.撤单申请提交成功后弹出提示框 = ckb撤单成功确认.Checked;
            FutureInsParam.Intance.改单时需要二次确认 = ckb改单二次确认.Checked;
            FutureInsParam.Intance.启用双击委托撤单功能 = ckb双击撤单.Checked;
            FutureInsParam.Intance.直接点击委托价格进行改单需要二次确认 = ckb单击改单.Checked;
            FutureInsParam.Intance.允许拆单 = chk允许拆单.Checked;
            FutureInsParam.Intance.DefaultBuyPriceType = this.drp_buyDefaultPrice.EnumSelectedGet<PriceType>();
            FutureInsParam.Intance.DefaultSellPriceType = this.drp_sellDefaultPriceType.EnumSelectedGet<PriceType>();
            // This parses the integer string written at load time back into `EntrustNumFloat`.
            FutureInsParam.Intance.EntrustFloatInMultiTrade = (EntrustNumFloat)int.Parse(lcb_EntrustAmountRound.Value);
            // The shortcut panel saves its own edits, and only here, when OK is clicked.
            shortKeyPanel.UpDateShortCutKey();
        }

        #region 默认手数设置
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDefaultHandNumAdd_Click(object sender, EventArgs e)
        {
            // A null result leaves the grid unchanged.
            DefaultHandNum val = NewDefaultEntrustAmountForm.AddDefaultHandNum(this);
            if (val != null)
            {
                var dSource = grdDefaultHandNum.DataSource as List<DefaultHandNum>;
                // With no bound list yet, the first entry creates and binds one. No duplicate
                // check is needed because nothing can clash.
                if (dSource == null)
                {
                    dSource = new List<DefaultHandNum>();
                    dSource.Add(val);
                    grdDefaultHandNum.DataSource = dSource;
                    grdDefaultHandNum.RefreshDataSource();
                    return;
                }

                // Duplicates are checked per dimension: Future entries by `ReportCode`, FutureKind
                // entries by `FutureKindId`. Each lookup searches every entry, whatever that
                // entry's dimension. Any other dimension skips both checks and is simply appended.
                switch (val.DefaultHandNumSetDimension)
                {
                    case DefaultHandNumSetDimension.Future:
                        var f = dSource.FirstOrDefault(p => p.ReportCode == val.ReportCode);
                        if (f != null)
                        {
                            // The prompt shows the existing amount and defaults to No. Confirming
                            // overwrites only `Amount` on the existing entry. Either way the
                            // method returns without appending, so the key is never listed twice.
                            if (OMsgBoxUtility.ShowConfirmYesNo(this.FindForm(),
                                  string.Format(Resources.该X的默认手数已存在默认X是否覆盖, "委托代码", f.Amount), FocusedMessageBoxButton.No, true, null, false, 0))
                            {
                                f.Amount = val.Amount;
                                grdDefaultHandNum.RefreshDataSource();
                            }
                            return;
                        }
                        break;
                    case DefaultHandNumSetDimension.FutureKind:
                        var k = dSource.FirstOrDefault(p => p.FutureKindId == val.FutureKindId);
                        if (k != null)
                        {
                            // This is the same overwrite-or-skip rule, keyed by trading variety
                            // (交易品种) instead of report code (委托代码).
                            if (OMsgBoxUtility.ShowConfirmYesNo(this.FindForm(),
                                 string.Format(Resources.该X的默认手数已存在默认X是否覆盖, "交易品种", k.Amount), FocusedMessageBoxButton.No, true, null, false, 0))
                            {
                                k.Amount = val.Amount;
                                grdDefaultHandNum.RefreshDataSource();
                            }
                            return;
                        }
                        break;
                }

                dSource.Add(val);
                grdDefaultHandNum.RefreshDataSource();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDefaultHandNumDelete_Click(object sender, EventArgs e)
        {
            // This gets the selected row handles. An empty selection shows a tip instead of
            // opening the confirmation prompt.
            var selectRows = this.grdViewDefaultHandNum.GetSelectedRows();
            if (selectRows.Length < 1)
            {
                OMsgBoxUtility.ShowTips(this.FindForm(), Resources.请先选中要删除的默认手数设置, true);
                return;
            }

            // The prompt states how many rows are selected, for example 3, and defaults to No.
            if (!OMsgBoxUtility.ShowConfirmYesNo(this.FindForm(), string.Format(Resources.确实要删除选中的X条默认手数设置吗, selectRows.Length), FocusedMessageBoxButton.No, true, null, false, 0))
                return;

            // The rows are removed through the grid view, which updates the bound data source. OK
            // then saves the shortened list.
            this.grdViewDefaultHandNum.DeleteSelectedRows();
        }
        #endregion

        #region 释放资源

        /// <summary>
        /// `InitializeComponent` never assigns this container, so it stays null and `Dispose`
        /// checks for null before using it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The contained components are released only on an explicit dispose, not during
            // finalization. The base form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.h3Panel1 = new O.BizControl.BaseControl.OPanel();
            this.btnOK = new O.BizControl.BaseControl.OFlatButtonH30();
            this.btnCancel = new O.BizControl.BaseControl.OFlatButtonH30();
            this.h3Panel3 = new O.BizControl.BaseControl.OPanel();
            this.ckb单击改单 = new O.BizControl.BaseControl.OCheckBox();
            this.ckb改单二次确认 = new O.BizControl.BaseControl.OCheckBox();
            this.ckb撤单成功确认 = new O.BizControl.BaseControl.OCheckBox();
            this.ckb撤单二次确认 = new O.BizControl.BaseControl.OCheckBox();
            this.ckb双击撤单 = new O.BizControl.BaseControl.OCheckBox();
            this.lsbCancelModify = new O.BizControl.BaseControl.OLabelSeparatorLine();
            this.h3Panel4 = new O.BizControl.BaseControl.OPanel();
            this.shortKeyPanel = new O.BizControl.OShortCutKeySet();
            this.h3SeparateLabel1 = new O.BizControl.BaseControl.OSeparateLabel();
            this.tabCtrl = new O.BizControl.BaseControl.OTabControl();
            this.tp下单参数 = new System.Windows.Forms.TabPage();
            this.pan下单参数 = new O.BizControl.BaseControl.OPanel();
            this.lcb_EntrustAmountRound = new O.BizControl.BaseControl.OLabelComboBox();
            this.lbl_sellLable = new O.BizControl.BaseControl.OLabel();
            this.lbl_buyLable = new O.BizControl.BaseControl.OLabel();
            this.drp_sellDefaultPriceType = new O.BizControl.BaseControl.OFlatSplitButton();
            this.drp_buyDefaultPrice = new O.BizControl.BaseControl.OFlatSplitButton();
            this.oLabelSeparatorLine2 = new O.BizControl.BaseControl.OLabelSeparatorLine();
            this.chk允许拆单 = new O.BizControl.BaseControl.OCheckBox();
            this.oLabelSeparatorLine1 = new O.BizControl.BaseControl.OLabelSeparatorLine();
            this.slblDefaultPos = new O.BizControl.BaseControl.OLabelSeparatorLine();
            this.rblstRiskFocus = new O.BizControl.BaseControl.ORadioButtonList();
            this.oPanel1 = new O.BizControl.BaseControl.OPanel();
            this.grdDefaultHandNum = new O.BizControl.GridControls.OGridControl();
            this.grdViewDefaultHandNum = new O.BizControl.GridControls.OGridView();
            this.btnDefaultHandNum删除 = new O.BizControl.BaseControl.OFlatButtonH30();
            this.slblDefaultHand = new O.BizControl.BaseControl.OLabelSeparatorLine();
            this.btnDefaultHandNum新增 = new O.BizControl.BaseControl.OFlatButtonH30();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tp快捷键 = new System.Windows.Forms.TabPage();
            this.h3Panel1.SuspendLayout();
            this.h3Panel3.SuspendLayout();
            this.h3Panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).BeginInit();
            this.tabCtrl.SuspendLayout();
            this.tp下单参数.SuspendLayout();
            this.pan下单参数.SuspendLayout();
            this.oPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDefaultHandNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewDefaultHandNum)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tp快捷键.SuspendLayout();
            this.SuspendLayout();
            // 
            // h3Panel1
            // 
            this.h3Panel1.Controls.Add(this.btnOK);
            this.h3Panel1.Controls.Add(this.btnCancel);
            this.h3Panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.h3Panel1.Location = new System.Drawing.Point(0, 511);
            this.h3Panel1.Name = "h3Panel1";
            this.h3Panel1.Size = new System.Drawing.Size(476, 50);
            this.h3Panel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.蓝底白字;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOK.Location = new System.Drawing.Point(295, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.灰底灰字;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.Location = new System.Drawing.Point(384, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // h3Panel3
            // 
            this.h3Panel3.Controls.Add(this.ckb单击改单);
            this.h3Panel3.Controls.Add(this.ckb改单二次确认);
            this.h3Panel3.Controls.Add(this.ckb撤单成功确认);
            this.h3Panel3.Controls.Add(this.ckb撤单二次确认);
            this.h3Panel3.Controls.Add(this.ckb双击撤单);
            this.h3Panel3.Controls.Add(this.lsbCancelModify);
            this.h3Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.h3Panel3.Location = new System.Drawing.Point(0, 0);
            this.h3Panel3.Name = "h3Panel3";
            this.h3Panel3.Padding = new System.Windows.Forms.Padding(3);
            this.h3Panel3.Size = new System.Drawing.Size(476, 450);
            this.h3Panel3.TabIndex = 0;
            // 
            // ckb单击改单
            // 
            this.ckb单击改单.AutoSize = false;
            this.ckb单击改单.Checked = true;
            this.ckb单击改单.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb单击改单.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.ckb单击改单.Location = new System.Drawing.Point(13, 152);
            this.ckb单击改单.Name = "ckb单击改单";
            this.ckb单击改单.Size = new System.Drawing.Size(294, 20);
            this.ckb单击改单.TabIndex = 120;
            this.ckb单击改单.Text = "直接点击委托价格进行改单需要二次确认";
            this.ckb单击改单.UseVisualStyleBackColor = false;
            // 
            // ckb改单二次确认
            // 
            this.ckb改单二次确认.AutoSize = false;
            this.ckb改单二次确认.Checked = true;
            this.ckb改单二次确认.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb改单二次确认.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.ckb改单二次确认.Location = new System.Drawing.Point(13, 125);
            this.ckb改单二次确认.Name = "ckb改单二次确认";
            this.ckb改单二次确认.Size = new System.Drawing.Size(158, 20);
            this.ckb改单二次确认.TabIndex = 119;
            this.ckb改单二次确认.Text = "改单时需要二次确认";
            this.ckb改单二次确认.UseVisualStyleBackColor = false;
            // 
            // ckb撤单成功确认
            // 
            this.ckb撤单成功确认.AutoSize = false;
            this.ckb撤单成功确认.Checked = true;
            this.ckb撤单成功确认.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb撤单成功确认.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.ckb撤单成功确认.Location = new System.Drawing.Point(13, 98);
            this.ckb撤单成功确认.Name = "ckb撤单成功确认";
            this.ckb撤单成功确认.Size = new System.Drawing.Size(234, 20);
            this.ckb撤单成功确认.TabIndex = 118;
            this.ckb撤单成功确认.Text = "撤单申报成功提交后弹出提示框";
            this.ckb撤单成功确认.UseVisualStyleBackColor = false;
            // 
            // ckb撤单二次确认
            // 
            this.ckb撤单二次确认.AutoSize = false;
            this.ckb撤单二次确认.Checked = true;
            this.ckb撤单二次确认.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb撤单二次确认.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.ckb撤单二次确认.Location = new System.Drawing.Point(13, 71);
            this.ckb撤单二次确认.Name = "ckb撤单二次确认";
            this.ckb撤单二次确认.Size = new System.Drawing.Size(113, 20);
            this.ckb撤单二次确认.TabIndex = 117;
            this.ckb撤单二次确认.Text = "撤单二次确认";
            this.ckb撤单二次确认.UseVisualStyleBackColor = false;
            // 
            // ckb双击撤单
            // 
            this.ckb双击撤单.AutoSize = false;
            this.ckb双击撤单.Checked = true;
            this.ckb双击撤单.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckb双击撤单.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.ckb双击撤单.Location = new System.Drawing.Point(13, 44);
            this.ckb双击撤单.Name = "ckb双击撤单";
            this.ckb双击撤单.Size = new System.Drawing.Size(173, 20);
            this.ckb双击撤单.TabIndex = 116;
            this.ckb双击撤单.Text = "启用双击委托撤单";
            this.ckb双击撤单.UseVisualStyleBackColor = false;
            // 
            // lsbCancelModify
            // 
            this.lsbCancelModify.BackColorStyle = O.BizControl.BaseControl.OUserControl.UserctrlBackColorEnums.Transparent;
            this.lsbCancelModify.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lsbCancelModify.IsLineVisible = true;
            this.lsbCancelModify.LabelInterval = 0;
            this.lsbCancelModify.LabelText = "委托撤改设置";
            this.lsbCancelModify.LineInterval = 0;
            this.lsbCancelModify.LineLabelInterval = 0;
            this.lsbCancelModify.LineSize = new System.Drawing.Size(1, 5);
            this.lsbCancelModify.LineStyle = O.BizControl.BaseControl.LineType.横;
            this.lsbCancelModify.Location = new System.Drawing.Point(13, 12);
            this.lsbCancelModify.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lsbCancelModify.MaximumSize = new System.Drawing.Size(1300, 23);
            this.lsbCancelModify.MinimumSize = new System.Drawing.Size(100, 23);
            this.lsbCancelModify.Name = "lsbCancelModify";
            this.lsbCancelModify.Size = new System.Drawing.Size(417, 23);
            this.lsbCancelModify.SkinType = O.BizControl.BaseControl.SkinType.默认;
            this.lsbCancelModify.TabIndex = 115;
            this.lsbCancelModify.TabStop = false;
            // 
            // h3Panel4
            // 
            this.h3Panel4.Controls.Add(this.shortKeyPanel);
            this.h3Panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.h3Panel4.Location = new System.Drawing.Point(0, 0);
            this.h3Panel4.Name = "h3Panel4";
            this.h3Panel4.Size = new System.Drawing.Size(476, 450);
            this.h3Panel4.TabIndex = 0;
            // 
            // shortKeyPanel
            // 
            this.shortKeyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shortKeyPanel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.shortKeyPanel.Location = new System.Drawing.Point(0, 0);
            this.shortKeyPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.shortKeyPanel.MenuPanelName = "委托下单界面";
            this.shortKeyPanel.Name = "shortKeyPanel";
            this.shortKeyPanel.Size = new System.Drawing.Size(476, 450);
            this.shortKeyPanel.TabIndex = 0;
            // 
            // h3SeparateLabel1
            // 
            this.h3SeparateLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.h3SeparateLabel1.Location = new System.Drawing.Point(0, 510);
            this.h3SeparateLabel1.Name = "h3SeparateLabel1";
            this.h3SeparateLabel1.SeparateLine3 = O.BizControl.BaseControl.OBorderColorStyle.亮;
            this.h3SeparateLabel1.Size = new System.Drawing.Size(476, 1);
            this.h3SeparateLabel1.TabIndex = 9;
            this.h3SeparateLabel1.UseBorderColorStyle = true;
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tp下单参数);
            this.tabCtrl.Controls.Add(this.tabPage2);
            this.tabCtrl.Controls.Add(this.tp快捷键);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.Location = new System.Drawing.Point(0, 33);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(476, 477);
            this.tabCtrl.TabIndex = 115;
            // 
            // tp下单参数
            // 
            this.tp下单参数.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tp下单参数.Controls.Add(this.pan下单参数);
            this.tp下单参数.Location = new System.Drawing.Point(0, 27);
            this.tp下单参数.Name = "tp下单参数";
            this.tp下单参数.Size = new System.Drawing.Size(476, 450);
            this.tp下单参数.TabIndex = 0;
            this.tp下单参数.Text = "委托模板";
            // 
            // pan下单参数
            // 
            this.pan下单参数.Controls.Add(this.lcb_EntrustAmountRound);
            this.pan下单参数.Controls.Add(this.lbl_sellLable);
            this.pan下单参数.Controls.Add(this.lbl_buyLable);
            this.pan下单参数.Controls.Add(this.drp_sellDefaultPriceType);
            this.pan下单参数.Controls.Add(this.drp_buyDefaultPrice);
            this.pan下单参数.Controls.Add(this.oLabelSeparatorLine2);
            this.pan下单参数.Controls.Add(this.chk允许拆单);
            this.pan下单参数.Controls.Add(this.oLabelSeparatorLine1);
            this.pan下单参数.Controls.Add(this.slblDefaultPos);
            this.pan下单参数.Controls.Add(this.rblstRiskFocus);
            this.pan下单参数.Controls.Add(this.oPanel1);
            this.pan下单参数.Controls.Add(this.btnDefaultHandNum删除);
            this.pan下单参数.Controls.Add(this.slblDefaultHand);
            this.pan下单参数.Controls.Add(this.btnDefaultHandNum新增);
            this.pan下单参数.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan下单参数.Location = new System.Drawing.Point(0, 0);
            this.pan下单参数.Name = "pan下单参数";
            this.pan下单参数.Size = new System.Drawing.Size(476, 450);
            this.pan下单参数.TabIndex = 0;
            // 
            // lcb_EntrustAmountRound
            // 
            this.lcb_EntrustAmountRound.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lcb_EntrustAmountRound.FontSizeType = O.BizControl.BaseControl.FontSizeType.Small;
            this.lcb_EntrustAmountRound.LabelText = "按档手数适配：";
            this.lcb_EntrustAmountRound.LabelWidth = 132;
            this.lcb_EntrustAmountRound.Location = new System.Drawing.Point(123, 40);
            this.lcb_EntrustAmountRound.Margin = new System.Windows.Forms.Padding(0, 4, 3, 2);
            this.lcb_EntrustAmountRound.Name = "lcb_EntrustAmountRound";
            this.lcb_EntrustAmountRound.Size = new System.Drawing.Size(235, 28);
            this.lcb_EntrustAmountRound.TabIndex = 51;
            // 
            // lbl_sellLable
            // 
            this.lbl_sellLable.Location = new System.Drawing.Point(199, 348);
            this.lbl_sellLable.Name = "lbl_sellLable";
            this.lbl_sellLable.Size = new System.Drawing.Size(78, 23);
            this.lbl_sellLable.TabIndex = 50;
            this.lbl_sellLable.Text = "卖方默认：";
            // 
            // lbl_buyLable
            // 
            this.lbl_buyLable.Location = new System.Drawing.Point(11, 348);
            this.lbl_buyLable.Name = "lbl_buyLable";
            this.lbl_buyLable.Size = new System.Drawing.Size(79, 23);
            this.lbl_buyLable.TabIndex = 49;
            this.lbl_buyLable.Text = "买方默认：";
            // 
            // drp_sellDefaultPriceType
            // 
            this.drp_sellDefaultPriceType.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.drp_sellDefaultPriceType.Location = new System.Drawing.Point(280, 341);
            this.drp_sellDefaultPriceType.MinimumSize = new System.Drawing.Size(0, 26);
            this.drp_sellDefaultPriceType.Name = "drp_sellDefaultPriceType";
            this.drp_sellDefaultPriceType.Size = new System.Drawing.Size(78, 26);
            this.drp_sellDefaultPriceType.TabIndex = 48;
            // 
            // drp_buyDefaultPrice
            // 
            this.drp_buyDefaultPrice.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.drp_buyDefaultPrice.Location = new System.Drawing.Point(93, 341);
            this.drp_buyDefaultPrice.MinimumSize = new System.Drawing.Size(0, 26);
            this.drp_buyDefaultPrice.Name = "drp_buyDefaultPrice";
            this.drp_buyDefaultPrice.Size = new System.Drawing.Size(78, 26);
            this.drp_buyDefaultPrice.TabIndex = 47;
            // 
            // oLabelSeparatorLine2
            // 
            this.oLabelSeparatorLine2.BackColorStyle = O.BizControl.BaseControl.OUserControl.UserctrlBackColorEnums.Transparent;
            this.oLabelSeparatorLine2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabelSeparatorLine2.IsLineVisible = true;
            this.oLabelSeparatorLine2.LabelInterval = 0;
            this.oLabelSeparatorLine2.LabelText = "下单价格设置";
            this.oLabelSeparatorLine2.LineInterval = 0;
            this.oLabelSeparatorLine2.LineLabelInterval = 0;
            this.oLabelSeparatorLine2.LineSize = new System.Drawing.Size(1, 5);
            this.oLabelSeparatorLine2.LineStyle = O.BizControl.BaseControl.LineType.横;
            this.oLabelSeparatorLine2.Location = new System.Drawing.Point(11, 308);
            this.oLabelSeparatorLine2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oLabelSeparatorLine2.MaximumSize = new System.Drawing.Size(1300, 23);
            this.oLabelSeparatorLine2.MinimumSize = new System.Drawing.Size(100, 23);
            this.oLabelSeparatorLine2.Name = "oLabelSeparatorLine2";
            this.oLabelSeparatorLine2.Size = new System.Drawing.Size(418, 23);
            this.oLabelSeparatorLine2.SkinType = O.BizControl.BaseControl.SkinType.默认;
            this.oLabelSeparatorLine2.TabIndex = 46;
            this.oLabelSeparatorLine2.TabStop = false;
            // 
            // chk允许拆单
            // 
            this.chk允许拆单.AutoSize = false;
            this.chk允许拆单.Checked = true;
            this.chk允许拆单.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk允许拆单.Location = new System.Drawing.Point(11, 46);
            this.chk允许拆单.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.chk允许拆单.MinimumSize = new System.Drawing.Size(14, 11);
            this.chk允许拆单.Name = "chk允许拆单";
            this.chk允许拆单.Size = new System.Drawing.Size(131, 19);
            this.chk允许拆单.TabIndex = 45;
            this.chk允许拆单.Text = "允许拆单下单";
            this.chk允许拆单.UseVisualStyleBackColor = true;
            // 
            // oLabelSeparatorLine1
            // 
            this.oLabelSeparatorLine1.BackColorStyle = O.BizControl.BaseControl.OUserControl.UserctrlBackColorEnums.Transparent;
            this.oLabelSeparatorLine1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabelSeparatorLine1.IsLineVisible = true;
            this.oLabelSeparatorLine1.LabelInterval = 0;
            this.oLabelSeparatorLine1.LabelText = "交易参数";
            this.oLabelSeparatorLine1.LineInterval = 0;
            this.oLabelSeparatorLine1.LineLabelInterval = 0;
            this.oLabelSeparatorLine1.LineSize = new System.Drawing.Size(1, 5);
            this.oLabelSeparatorLine1.LineStyle = O.BizControl.BaseControl.LineType.横;
            this.oLabelSeparatorLine1.Location = new System.Drawing.Point(11, 13);
            this.oLabelSeparatorLine1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oLabelSeparatorLine1.MaximumSize = new System.Drawing.Size(1300, 23);
            this.oLabelSeparatorLine1.MinimumSize = new System.Drawing.Size(100, 23);
            this.oLabelSeparatorLine1.Name = "oLabelSeparatorLine1";
            this.oLabelSeparatorLine1.Size = new System.Drawing.Size(418, 23);
            this.oLabelSeparatorLine1.SkinType = O.BizControl.BaseControl.SkinType.默认;
            this.oLabelSeparatorLine1.TabIndex = 25;
            this.oLabelSeparatorLine1.TabStop = false;
            // 
            // slblDefaultPos
            // 
            this.slblDefaultPos.BackColorStyle = O.BizControl.BaseControl.OUserControl.UserctrlBackColorEnums.Transparent;
            this.slblDefaultPos.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.slblDefaultPos.IsLineVisible = true;
            this.slblDefaultPos.LabelInterval = 0;
            this.slblDefaultPos.LabelText = "默认设置";
            this.slblDefaultPos.LineInterval = 0;
            this.slblDefaultPos.LineLabelInterval = 0;
            this.slblDefaultPos.LineSize = new System.Drawing.Size(1, 5);
            this.slblDefaultPos.LineStyle = O.BizControl.BaseControl.LineType.横;
            this.slblDefaultPos.Location = new System.Drawing.Point(11, 386);
            this.slblDefaultPos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.slblDefaultPos.MaximumSize = new System.Drawing.Size(1300, 23);
            this.slblDefaultPos.MinimumSize = new System.Drawing.Size(100, 23);
            this.slblDefaultPos.Name = "slblDefaultPos";
            this.slblDefaultPos.Size = new System.Drawing.Size(418, 23);
            this.slblDefaultPos.SkinType = O.BizControl.BaseControl.SkinType.默认;
            this.slblDefaultPos.TabIndex = 24;
            this.slblDefaultPos.TabStop = false;
            // 
            // rblstRiskFocus
            // 
            this.rblstRiskFocus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rblstRiskFocus.ColumnWidth = 100;
            this.rblstRiskFocus.Fillet = false;
            this.rblstRiskFocus.FlatPadding = new System.Windows.Forms.Padding(0);
            this.rblstRiskFocus.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.rblstRiskFocus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rblstRiskFocus.FormattingEnabled = true;
            this.rblstRiskFocus.ItemHeight = 25;
            this.rblstRiskFocus.Items.AddRange(new object[] {
            "Delta分组",
            "手数分组"});
            this.rblstRiskFocus.Location = new System.Drawing.Point(12, 416);
            this.rblstRiskFocus.Name = "rblstRiskFocus";
            this.rblstRiskFocus.Size = new System.Drawing.Size(334, 25);
            this.rblstRiskFocus.TabIndex = 23;
            // 
            // oPanel1
            // 
            this.oPanel1.Controls.Add(this.grdDefaultHandNum);
            this.oPanel1.Location = new System.Drawing.Point(12, 106);
            this.oPanel1.Name = "oPanel1";
            this.oPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.oPanel1.Size = new System.Drawing.Size(418, 159);
            this.oPanel1.TabIndex = 22;
            // 
            // grdDefaultHandNum
            // 
            this.grdDefaultHandNum.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.grdDefaultHandNum.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdDefaultHandNum.Location = new System.Drawing.Point(1, 1);
            this.grdDefaultHandNum.MainView = this.grdViewDefaultHandNum;
            this.grdDefaultHandNum.Name = "grdDefaultHandNum";
            this.grdDefaultHandNum.Size = new System.Drawing.Size(416, 157);
            this.grdDefaultHandNum.TabIndex = 3;
            this.grdDefaultHandNum.UseDisabledStatePainter = false;
            this.grdDefaultHandNum.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewDefaultHandNum});
            // 
            // grdViewDefaultHandNum
            // 
            this.grdViewDefaultHandNum.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.grdViewDefaultHandNum.GridControl = this.grdDefaultHandNum;
            this.grdViewDefaultHandNum.GridViewName = "grdViewDefaultHandNum";
            this.grdViewDefaultHandNum.IsCustomSort = false;
            this.grdViewDefaultHandNum.Name = "grdViewDefaultHandNum";
            this.grdViewDefaultHandNum.OFindControlView = null;
            this.grdViewDefaultHandNum.RefreshDataAction = null;
            this.grdViewDefaultHandNum.RowHeight = 27;
            // 
            // btnDefaultHandNum删除
            // 
            this.btnDefaultHandNum删除.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.蓝色;
            this.btnDefaultHandNum删除.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDefaultHandNum删除.Location = new System.Drawing.Point(380, 271);
            this.btnDefaultHandNum删除.Name = "btnDefaultHandNum删除";
            this.btnDefaultHandNum删除.Size = new System.Drawing.Size(50, 30);
            this.btnDefaultHandNum删除.TabIndex = 20;
            this.btnDefaultHandNum删除.Text = "删除";
            this.btnDefaultHandNum删除.Click += new System.EventHandler(this.BtnDefaultHandNumDelete_Click);
            // 
            // slblDefaultHand
            // 
            this.slblDefaultHand.BackColorStyle = O.BizControl.BaseControl.OUserControl.UserctrlBackColorEnums.Transparent;
            this.slblDefaultHand.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.slblDefaultHand.IsLineVisible = true;
            this.slblDefaultHand.LabelInterval = 0;
            this.slblDefaultHand.LabelText = "默认手数设置";
            this.slblDefaultHand.LineInterval = 0;
            this.slblDefaultHand.LineLabelInterval = 0;
            this.slblDefaultHand.LineSize = new System.Drawing.Size(1, 5);
            this.slblDefaultHand.LineStyle = O.BizControl.BaseControl.LineType.横;
            this.slblDefaultHand.Location = new System.Drawing.Point(11, 76);
            this.slblDefaultHand.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.slblDefaultHand.MaximumSize = new System.Drawing.Size(1300, 23);
            this.slblDefaultHand.MinimumSize = new System.Drawing.Size(100, 23);
            this.slblDefaultHand.Name = "slblDefaultHand";
            this.slblDefaultHand.Size = new System.Drawing.Size(418, 23);
            this.slblDefaultHand.SkinType = O.BizControl.BaseControl.SkinType.默认;
            this.slblDefaultHand.TabIndex = 21;
            this.slblDefaultHand.TabStop = false;
            // 
            // btnDefaultHandNum新增
            // 
            this.btnDefaultHandNum新增.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.灰色;
            this.btnDefaultHandNum新增.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDefaultHandNum新增.Location = new System.Drawing.Point(315, 271);
            this.btnDefaultHandNum新增.Name = "btnDefaultHandNum新增";
            this.btnDefaultHandNum新增.Size = new System.Drawing.Size(50, 30);
            this.btnDefaultHandNum新增.TabIndex = 19;
            this.btnDefaultHandNum新增.Text = "新增";
            this.btnDefaultHandNum新增.Click += new System.EventHandler(this.BtnDefaultHandNumAdd_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tabPage2.Controls.Add(this.h3Panel3);
            this.tabPage2.Location = new System.Drawing.Point(0, 27);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(476, 450);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "委托撤改设置";
            // 
            // tp快捷键
            // 
            this.tp快捷键.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tp快捷键.Controls.Add(this.h3Panel4);
            this.tp快捷键.Location = new System.Drawing.Point(0, 27);
            this.tp快捷键.Name = "tp快捷键";
            this.tp快捷键.Size = new System.Drawing.Size(476, 450);
            this.tp快捷键.TabIndex = 2;
            this.tp快捷键.Text = "快捷键";
            // 
            // InsOptionForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(476, 561);
            this.Controls.Add(this.tabCtrl);
            this.Controls.Add(this.h3SeparateLabel1);
            this.Controls.Add(this.h3Panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "InsOptionForm";
            this.ShowInTaskbar = false;
            this.Text = "操作设置";
            this.h3Panel1.ResumeLayout(false);
            this.h3Panel3.ResumeLayout(false);
            this.h3Panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).EndInit();
            this.tabCtrl.ResumeLayout(false);
            this.tp下单参数.ResumeLayout(false);
            this.pan下单参数.ResumeLayout(false);
            this.oPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDefaultHandNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewDefaultHandNum)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tp快捷键.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



        private OPanel h3Panel1;
        private OPanel h3Panel3;
        private OPanel h3Panel4;
        private OFlatButtonH30 btnOK;
        private OFlatButtonH30 btnCancel;
        private OSeparateLabel h3SeparateLabel1;
        private OTabControl tabCtrl;
        private System.Windows.Forms.TabPage tp下单参数;
        private System.Windows.Forms.TabPage tabPage2;
        private OPanel pan下单参数;
        private OPanel oPanel1;
        private OGridControl grdDefaultHandNum;
        private OGridView grdViewDefaultHandNum;
        private OFlatButtonH30 btnDefaultHandNum删除;
        private OLabelSeparatorLine slblDefaultHand;
        private OFlatButtonH30 btnDefaultHandNum新增;
        private OLabelSeparatorLine slblDefaultPos;
        /// <summary>
        /// The item order must stay Delta分组 then 手数分组 to match the 1-based `RiskFocus` mapping used
        /// at load and save.
        /// </summary>
        private ORadioButtonList rblstRiskFocus;
        private OCheckBox ckb单击改单;
        private OCheckBox ckb改单二次确认;
        private OCheckBox ckb撤单成功确认;
        private OCheckBox ckb撤单二次确认;
        private OCheckBox ckb双击撤单;
        private OLabelSeparatorLine lsbCancelModify;
        private System.Windows.Forms.TabPage tp快捷键;
        /// <summary>
        /// This panel reads and saves its own shortcut settings. The form passes it only a menu
        /// name and the save call.
        /// </summary>
        private O.BizControl.OShortCutKeySet shortKeyPanel;
        private OCheckBox chk允许拆单;
        private OLabelSeparatorLine oLabelSeparatorLine1;
        private OLabelSeparatorLine oLabelSeparatorLine2;
        /// <summary>
        /// This dropdown and the one below offer only the two price types set in `OnLoad`.
        /// </summary>
        private OFlatSplitButton drp_buyDefaultPrice;
        private OFlatSplitButton drp_sellDefaultPriceType;
        private OLabel lbl_buyLable;
        private OLabel lbl_sellLable;
        /// <summary>
        /// This combo's `Value` holds an `EntrustNumFloat` integer as a string, for example "1".
        /// </summary>
        private OLabelComboBox lcb_EntrustAmountRound;
    }
}
