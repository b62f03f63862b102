/*
 * Collects a default order quantity in hands (手数) for either a futures kind or a single futures
 * contract and returns it as a DefaultHandNum. AddDefaultHandNum builds the dialog, fills the
 * dimension combo with two SettingDimension items and shows it modally. CmbDimention_ValueChanged
 * shows the kind combo or the contract combo to match the chosen dimension. BtnOk_Click validates
 * the input and keeps the dialog open on failure. After OK, AddDefaultHandNum reads the controls
 * into the result and disposes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.BizCommon.Cache;
using O.Common.GlobalContext;
using O.DerCommon;
using O.Menu.Trade.FutureIns.Properties;

namespace O.Menu.Trade.FutureIns
{
    public partial class NewDefaultEntrustAmountForm : FutureFlatForm
    {
        /// <summary>
        /// Kind ids whose quantity BtnOk_Click caps at 100 hands; they are matched against the
        /// parsed SubDicNo of the kind combo or against the cached contract's FutureKindId.
        /// </summary>
        private readonly int[] _股指期货品种序号 = new[]{ 1, 47,52,53,55 };

        public NewDefaultEntrustAmountForm()
        {
            InitializeComponent();

            // Removing the handler before adding it keeps it attached at most once.
            cmb维度.ValueChanged -= CmbDimention_ValueChanged;
            cmb维度.ValueChanged += CmbDimention_ValueChanged;
        }

        /// <summary>
        /// Returns null when the dialog is cancelled or no dimension is selected; every shown path
        /// disposes the dialog before returning.
        /// </summary>
        public static DefaultHandNum AddDefaultHandNum(IWin32Window parent = null)
        {
            var dialog = new NewDefaultEntrustAmountForm();

            // Key is the value read back into the result; 维度名称 is the only column the combo shows.
            var c = new List<SettingDimension>
            {
                new SettingDimension{Key = DefaultHandNumSetDimension.FutureKind, 维度名称 ="期货品种"},
                new SettingDimension{Key = DefaultHandNumSetDimension.Future, 维度名称 ="期货代码"}
            };
            
            dialog.cmb维度.KeyName = "Key";
            dialog.cmb维度.VisibleColumnNames = "维度名称";
            dialog.cmb维度.DataSource = c;
            dialog.cmb维度.SelectedIndex = 0;

            // Visibility is set directly for the default FutureKind dimension rather than relying
            // on ValueChanged.
            dialog.cmb品种.Visible = true;
            dialog.cmb代码.Visible = false;

            dialog.cmb品种.BringToFront();
            dialog.cmb品种.RefreshData();
            // Clearing the kind selection makes the user pick one, since BtnOk_Click rejects a
            // null kind.
            dialog.cmb品种.ItemIndex = -1;

            dialog.num手数.Value = 1;

            if (dialog.ShowDialog(parent) == DialogResult.OK)
            {
                var handNum = new DefaultHandNum();
                if (dialog.cmb维度.GetSelectItem() == null)
                {
                    dialog.Dispose();
                    return null;
                }

                handNum.DefaultHandNumSetDimension = ((SettingDimension)dialog.cmb维度.GetSelectItem()).Key;
                if (handNum.DefaultHandNumSetDimension == DefaultHandNumSetDimension.FutureKind)
                {
                    var kind = (DictionaryCache)dialog.cmb品种.GetSelectItem();
                    var kindId = 0;
                    // If SubDicNo does not parse as an integer, FutureKindId is left unassigned.
                    if (int.TryParse(kind.SubDicNo, out kindId))
                    {
                        handNum.FutureKindId = kindId;
                    }
                }
                else
                {
                    // BtnOk_Click has already rejected a null StandardContract before OK is
                    // reached.
                    handNum.ReportCode = dialog.cmb代码.StandardContract.ReportCode;
                }
                
                handNum.Amount = dialog.num手数.ToInt32();
                handNum.QuickCode = dialog.txt快捷代码.Value;
                dialog.Dispose();
                return handNum;
            }
            else
            {
                dialog.Dispose();
                return null;
            }
        }

        void CmbDimention_ValueChanged(object sender, EventArgs e)
        {
            var cmb = (HSUCF.Controls.hsLookUpEdite)sender;
            var item = cmb.GetSelectItem() as SettingDimension;
            if (item == null)
            {
                return;
            }
            // Object.Equals compares the boxed enum values; any other key leaves visibility
            // unchanged.
            if (Object.Equals(item.Key, DefaultHandNumSetDimension.Future))
            {
                cmb品种.Visible = false;
                cmb代码.Visible = true;
                cmb代码.BringToFront();
            }
            else if (Object.Equals(item.Key, DefaultHandNumSetDimension.FutureKind))
            {
                cmb品种.Visible = true;
                cmb代码.Visible = false;
                cmb品种.BringToFront();
            }
        }

        /// <summary>
        /// Each failed check shows a tip and sets DialogResult to None so the modal dialog stays
        /// open. For example, kind id 47 with 150 hands is rejected, while 100 hands passes because
        /// the test is strictly greater than 100.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            var setD = cmb维度.GetSelectItem<SettingDimension>();
            if (setD != null)
            {
                if (setD.Key == DefaultHandNumSetDimension.FutureKind)
                {
                    var kind = (DictionaryCache)cmb品种.GetSelectItem();
                    if (kind == null)
                    {
                        OMsgBoxUtility.ShowTips(FindForm(), Resources.未选中任何期货品种, true);
                        DialogResult = DialogResult.None;
                        return;
                    }
                    var kindId = 0;
                    if (int.TryParse(kind.SubDicNo, out kindId))
                    {
                        if (_股指期货品种序号.Contains(kindId) && num手数.Value > 100)
                        {
                            OMsgBoxUtility.ShowTips(FindForm(), Resources.股指期货限价指令最大手数不得超过100手, true);
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }
                else if (setD.Key == DefaultHandNumSetDimension.Future)
                {
                    // Looks up the contract in the client cache by market and report code; a null
                    // StandardContract yields null and is treated as invalid.
                    var fut = cmb代码.StandardContract == null ? null : GContext.Get<IClientCacheReader>().Future.GetPK(cmb代码.StandardContract.MarketNo,
                        cmb代码.StandardContract.ReportCode, false);
                    if (fut == null || !FutureCommonService.GetService().CheckFutureValidNS(fut))
                    {
                        OMsgBoxUtility.ShowTips(FindForm(), Resources.无效的期货合约, true);
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // Applies the same 100-hand cap, using the kind id from the cached contract
                    // record.
                    if (fut != null && _股指期货品种序号.Contains(fut.FutureKindId) && num手数.Value > 100)
                    {
                        OMsgBoxUtility.ShowTips(FindForm(), Resources.股指期货限价指令最大手数不得超过100手, true);
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
            }
            
            // Also reached when no dimension is selected; AddDefaultHandNum then returns null.
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Item type for the dimension combo, pairing a dimension key with its display name.
    /// </summary>
    class SettingDimension
    {
        private DefaultHandNumSetDimension _key;
        /// <summary>
        /// 维度：品种版本或代码版本
        /// </summary>
        public DefaultHandNumSetDimension Key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _维度名称;
        public string 维度名称
        {
            get { return _维度名称; }
            set { _维度名称 = value; }
        }

        public SettingDimension()
        {
            // Starts the display name as empty rather than null.
            _维度名称 = string.Empty;
        }
    }
}
