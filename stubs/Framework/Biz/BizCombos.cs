// Stand-in for the trading client's framework: the business drop-downs of O.BizControl (fund, unit/combination, dictionary) and the shortcut-key panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;

namespace O.BizControl
{
    /// <summary>The funds (products) of the fund cache; Value is the FundId as text.</summary>
    public partial class ComboFund : OLabelComboBox
    {
        public ComboFund()
        {
            KeyName = "FundId";
            VisibleColumnNames = "FundName";
        }

        /// <summary>Only this company's funds when set.</summary>
        public string CompanyID { get; set; }
        public bool EnableLockMode { get; set; }
        public string MarketLimit { get; set; }
        public OperateRight OperateRight { get; set; }

        /// <summary>The selected fund's id, -1 when none.</summary>
        public int FundID
        {
            get
            {
                var fund = GetSelectItem<IFundCache>();
                return fund == null ? -1 : fund.FundId;
            }
        }

        public void RefreshData()
        {
            int company;
            bool byCompany = int.TryParse(CompanyID, out company);
            DataSource = GContext.Get<IClientCacheReader>().Fund.GetAll()
                .Where(f => !byCompany || f.CompanyId == company).OrderBy(f => f.FundId).ToList();
        }
    }

    /// <summary>A unit (asset) with one of its combinations.</summary>
    public partial class AssetCombo
    {
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public string AssetName { get; set; }
        public int ComboId { get; set; }
        public string ComboName { get; set; }
    }

    /// <summary>
    /// The units of FundID (one item per unit, with its first combination), or with combinations
    /// enabled the combinations of FundID. Value is the AssetId, resp. the ComboId, as text.
    /// </summary>
    public partial class OComboAsset : OLabelComboBox
    {
        private string _assetLabelText, _comboLabelText;

        public string AssetLabelText { get { return _assetLabelText; } set { _assetLabelText = value; ShowLabel(); } }
        public string ComboLabelText { get { return _comboLabelText; } set { _comboLabelText = value; ShowLabel(); } }
        public ComboFund ComboFund { get; set; }
        public string FundID { get; set; }
        public bool EnableLockMode { get; set; }
        public string MarketLimit { get; set; }
        public OperateRight OperateRight { get; set; }

        public int AssetId
        {
            get
            {
                var item = GetSelectItem<AssetCombo>();
                return item == null ? -1 : item.AssetId;
            }
        }

        public int ComboId
        {
            get
            {
                var item = GetSelectItem<AssetCombo>();
                return item == null ? -1 : item.ComboId;
            }
        }

        private static bool CombiEnable
        {
            get { return GContext.Get<IAppSession>().OperatorInfo.CombiEnable; }
        }

        private void ShowLabel()
        {
            string text = _assetLabelText;
            try
            {
                if (!O.Common.Public.FormHelper.IsDesignMode() && CombiEnable && !string.IsNullOrEmpty(_comboLabelText))
                    text = _comboLabelText;
            }
            catch (InvalidOperationException)
            {
                // no session registered (designer or a bare test): keep the unit caption
            }
            LabelText = text;
        }

        public void RefreshData()
        {
            int fundId;
            if (!int.TryParse(FundID, out fundId) && ComboFund != null)
                fundId = ComboFund.FundID;
            var cache = GContext.Get<IClientCacheReader>();
            var combis = cache.Combi.GetAll().Where(c => c.FundId == fundId).OrderBy(c => c.CombiId).ToList();
            var assets = cache.Asset.GetAll().Where(a => a.FundId == fundId).OrderBy(a => a.AssetId).ToList();
            List<AssetCombo> items;
            if (CombiEnable)
            {
                KeyName = "ComboId";
                VisibleColumnNames = "AssetName,ComboName";
                items = combis.Select(c =>
                {
                    var asset = assets.FirstOrDefault(a => a.AssetId == c.AssetId);
                    return new AssetCombo { FundId = fundId, AssetId = c.AssetId, AssetName = asset == null ? "" : asset.AssetName, ComboId = c.CombiId, ComboName = c.CombiName };
                }).ToList();
            }
            else
            {
                KeyName = "AssetId";
                VisibleColumnNames = "AssetName";
                items = assets.Select(a =>
                {
                    var combi = combis.FirstOrDefault(c => c.AssetId == a.AssetId);
                    return new AssetCombo { FundId = fundId, AssetId = a.AssetId, AssetName = a.AssetName, ComboId = combi == null ? 0 : combi.CombiId, ComboName = combi == null ? "" : combi.CombiName };
                }).ToList();
            }
            ShowLabel();
            DataSource = items;
        }
    }

    /// <summary>The entries of data dictionary DictionaryNo (items are the cache's DictionaryCache rows).</summary>
    public partial class ComboDictionary : OLabelComboBox
    {
        public ComboDictionary()
        {
            KeyName = "SubDicNo";
            VisibleColumnNames = "DicExplain";
        }

        public int DictionaryNo { get; set; }

        public void RefreshData()
        {
            DataSource = GContext.Get<IClientCacheReader>().Dictionary.Get1(DictionaryNo).OrderBy(d => d.SubDicNo).ToList();
        }
    }

    /// <summary>The shortcut keys of a menu panel; the order form has one fixed key (Esc clears it), so nothing is edited.</summary>
    public partial class OShortCutKeySet : OUserControl
    {
        private readonly Label _label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.TopLeft, Padding = new Padding(12) };
        private string _menuPanelName;

        public OShortCutKeySet()
        {
            Controls.Add(_label);
            ShowKeys();
        }

        public string MenuPanelName { get { return _menuPanelName; } set { _menuPanelName = value; ShowKeys(); } }

        /// <summary>Saves the shown keys; they are fixed, so there is nothing to write.</summary>
        public void UpDateShortCutKey()
        {
        }

        private void ShowKeys()
        {
            _label.Text = string.Format("{0}\r\n\r\nEsc    清空下单面板", _menuPanelName);
        }
    }
}

namespace O.Menu.Ins.DerCommon.KeyBoard
{
    // src only imports this namespace (InsOptionForm.cs); the shortcut panel it shows is O.BizControl.OShortCutKeySet.
    internal static partial class KeyBoardNamespace
    {
    }
}
