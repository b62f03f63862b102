using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using O.BizControl.Derivative;
using O.Common.GlobalContext;
using O.DerCommon;
using IClientCacheReader = O.BizCommon.Cache.IClientCacheReader;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// 期货指令交易的本地选项. One instance (Intance) holds them; Save writes them to one file in
    /// the user's application-data folder (or the folder named by FUTUREINS_SETTINGS_DIR), and the
    /// first use of Intance reads that file, with the defaults below where it is absent.
    /// </summary>
    public partial class FutureInsParam
    {
        #region 单例
        private static readonly object _sync = new object();
        private static FutureInsParam _intance;

        public static FutureInsParam Intance
        {
            get
            {
                lock (_sync)
                {
                    if (_intance == null)
                    {
                        var param = new FutureInsParam();
                        param.Load();
                        _intance = param;
                    }
                    return _intance;
                }
            }
        }
        #endregion

        #region 选项
        public bool 允许拆单 { get; set; }
        public bool 撤单二次确认 { get; set; } = true;
        public bool 撤单申请提交成功后弹出提示框 { get; set; } = true;
        public bool 改单时需要二次确认 { get; set; } = true;
        public bool 启用双击委托撤单功能 { get; set; }
        public bool 直接点击委托价格进行改单需要二次确认 { get; set; } = true;
        public bool 下单前是否需要二次确认 { get; set; } = true;
        /// <summary>
        /// 可用量重点风控方式, a 1-based number as InsOptionForm reads it.
        /// </summary>
        public string RiskFocus { get; set; } = "1";
        public PriceType DefaultBuyPriceType { get; set; } = PriceType.最新价;
        public PriceType DefaultSellPriceType { get; set; } = PriceType.最新价;
        /// <summary>
        /// How a split of lots is made whole (order form's 1/2, 1/3 and the fair preview's shares).
        /// </summary>
        public EntrustNumFloat EntrustFloatInMultiTrade { get; set; } = EntrustNumFloat.舍去;
        public InsAmountType InsAmountType { get; set; } = InsAmountType.张数;
        public FutureInvestType InvestType { get; set; }
        public int LastEntrustNo { get; set; }
        public int LastAssetId { get; set; } = -1;
        public int LastCombiId { get; set; } = -1;

        private List<DefaultHandNum> _defaultHandNums = new List<DefaultHandNum>();
        /// <summary>
        /// The default lot settings; InsOptionForm hands back the list it edited.
        /// </summary>
        public List<DefaultHandNum> DefaultHandNum设置列表
        {
            get { return _defaultHandNums; }
            set { _defaultHandNums = value ?? new List<DefaultHandNum>(); }
        }
        #endregion

        /// <summary>
        /// Raised by RefreshLocalParam after the options are reloaded.
        /// </summary>
        public event Action ParamChangedEvent;

        /// <summary>
        /// A copy (new list, copied rows), so edits in a cancelled dialog change nothing.
        /// </summary>
        public List<DefaultHandNum> DefaultHandNum列表获取()
        {
            return _defaultHandNums.Select(p => p.Clone()).ToList();
        }

        /// <summary>
        /// The contract's own default lots first, else its product's, else 0.
        /// </summary>
        public double GetDefaultEntrustAmount(string reportCode, int marketNo)
        {
            var list = _defaultHandNums;
            var own = list.FirstOrDefault(p => p.DefaultHandNumSetDimension == DefaultHandNumSetDimension.Future && p.ReportCode == reportCode);
            if (own != null)
                return own.Amount;
            var future = GContext.Get<IClientCacheReader>().Future.GetPK(marketNo, reportCode);
            if (future == null)
                return 0;
            var kind = list.FirstOrDefault(p => p.DefaultHandNumSetDimension == DefaultHandNumSetDimension.FutureKind && p.FutureKindId == future.FutureKindId);
            return kind == null ? 0 : kind.Amount;
        }

        #region 保存和加载
        /// <summary>
        /// The settings file: FUTUREINS_SETTINGS_DIR if set, else the application-data folder.
        /// </summary>
        public static string SettingsFile
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("FUTUREINS_SETTINGS_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "O.Menu.Trade.FutureIns");
                return Path.Combine(dir, "FutureInsParam.txt");
            }
        }

        /// <summary>
        /// The text last read from or written to the file; RefreshLocalParam compares it with the
        /// options in memory to tell unsaved changes from changes made elsewhere.
        /// </summary>
        private string _fileText;

        public void Save()
        {
            lock (_sync)
            {
                string text = ToText();
                string file = SettingsFile;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, text, Encoding.UTF8);
                _fileText = text;
            }
        }

        /// <summary>
        /// Reloads the saved options (options changed in memory and not yet saved are saved
        /// first, so a save still on its way is not undone) and raises ParamChangedEvent.
        /// </summary>
        public void RefreshLocalParam()
        {
            lock (_sync)
            {
                if (ToText() != _fileText)
                    Save();
                else
                    Load();
            }
            if (ParamChangedEvent != null)
                ParamChangedEvent();
        }

        private static IEnumerable<PropertyInfo> SavedProperties()
        {
            return typeof(FutureInsParam).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && (p.PropertyType.IsEnum || p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)));
        }

        /// <summary>
        /// One "name=value" line per option (enums as numbers), one "DefaultHandNum=" line per
        /// default lot setting with its fields separated by tabs.
        /// </summary>
        private string ToText()
        {
            var text = new StringBuilder();
            foreach (var p in SavedProperties())
            {
                object value = p.GetValue(this, null);
                if (p.PropertyType.IsEnum)
                    value = Convert.ToInt64(value);
                text.Append(p.Name).Append('=').Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\n');
            }
            foreach (var h in _defaultHandNums)
            {
                text.Append("DefaultHandNum=").Append(string.Join("\t", new object[] { (int)h.DefaultHandNumSetDimension, h.ReportCode, h.FutureKindId, h.Amount, h.QuickCode })).Append('\n');
            }
            return text.ToString();
        }

        private void Load()
        {
            string file = SettingsFile;
            if (!File.Exists(file))
            {
                _fileText = ToText();
                return;
            }
            string text = File.ReadAllText(file, Encoding.UTF8);
            var props = SavedProperties().ToDictionary(p => p.Name);
            var hands = new List<DefaultHandNum>();
            foreach (string line in text.Split('\n'))
            {
                int pos = line.IndexOf('=');
                if (pos <= 0)
                    continue;
                string name = line.Substring(0, pos);
                string value = line.Substring(pos + 1).TrimEnd('\r');
                try
                {
                    PropertyInfo p;
                    if (name == "DefaultHandNum")
                    {
                        string[] f = value.Split('\t');
                        hands.Add(new DefaultHandNum
                        {
                            DefaultHandNumSetDimension = (DefaultHandNumSetDimension)int.Parse(f[0], CultureInfo.InvariantCulture),
                            ReportCode = f[1],
                            FutureKindId = int.Parse(f[2], CultureInfo.InvariantCulture),
                            Amount = int.Parse(f[3], CultureInfo.InvariantCulture),
                            QuickCode = f[4]
                        });
                    }
                    else if (props.TryGetValue(name, out p))
                    {
                        object v = p.PropertyType.IsEnum
                            ? Enum.ToObject(p.PropertyType, long.Parse(value, CultureInfo.InvariantCulture))
                            : Convert.ChangeType(value, p.PropertyType, CultureInfo.InvariantCulture);
                        p.SetValue(this, v, null);
                    }
                }
                catch (FormatException)
                {
                    // A damaged line keeps that option's current value.
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
            _defaultHandNums = hands;
            _fileText = ToText();
        }
        #endregion
    }

    /// <summary>
    /// 默认手数设置: by product (FutureKindId) or by contract (ReportCode).
    /// </summary>
    public partial class DefaultHandNum
    {
        public DefaultHandNumSetDimension DefaultHandNumSetDimension { get; set; }
        public string ReportCode { get; set; } = string.Empty;
        public int FutureKindId { get; set; }
        public int Amount { get; set; }
        public string QuickCode { get; set; } = string.Empty;

        internal DefaultHandNum Clone()
        {
            return (DefaultHandNum)MemberwiseClone();
        }
    }

    /// <summary>
    /// 默认手数设置维度
    /// </summary>
    public enum DefaultHandNumSetDimension
    {
        FutureKind,
        Future
    }

    /// <summary>
    /// 预览流程状态
    /// </summary>
    public enum ProcessStatus
    {
        None,
        Geting,
        Success,
        Fail
    }

    /// <summary>
    /// 委托数量类型
    /// </summary>
    public enum InsAmountType
    {
        张数,
        比例
    }

    /// <summary>
    /// 指令价格类型
    /// </summary>
    public enum InsPriceType
    {
        按可撤委托,
        限价,
        市价,
        对手价
    }

    /// <summary>
    /// 多笔委托数量取整方式
    /// </summary>
    public enum EntrustNumFloat
    {
        取整,
        四舍五入,
        舍去
    }
}
