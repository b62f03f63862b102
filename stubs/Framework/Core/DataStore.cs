// Stand-in for the trading client's framework: the stand-in server's data store, loaded from stubs/data/ServerData.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using O.BizCommon.H5Service;
using O.Common.GlobalContext;
using O.Common.LogicServiceDE;
using O.DerCommon;

namespace O.Stubs
{
    /// <summary>Builds objects from data-file elements: each attribute sets the property of the same name.</summary>
    public static partial class RowMapper
    {
        public static T Create<T>(XElement element) where T : new()
        {
            var row = new T();
            Fill(row, element);
            return row;
        }

        public static void Fill(object row, XElement element)
        {
            foreach (var a in element.Attributes())
            {
                var p = row.GetType().GetProperty(a.Name.LocalName);
                if (p == null || !p.CanWrite)
                    throw new InvalidDataException(string.Format("{0}: no settable property {1} on {2}", element.Name, a.Name, row.GetType().Name));
                p.SetValue(row, Convert(a.Value, p.PropertyType), null);
            }
        }

        private static object Convert(string s, Type type)
        {
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string)) return s;
            if (t == typeof(char)) return s.Length > 0 ? s[0] : '\0';
            if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (t.IsEnum) return Enum.Parse(t, s);
            if (t == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.InvariantCulture);
            return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A risk rule the order service checks: the detail's Target value ("EntrustAmount" in lots or
    /// "EntrustBalance" = price x lots x multiple) compared by CompareDirection ('>' or '<') with
    /// SetValue. MarketNo 0 applies to every market.
    /// </summary>
    public partial class RiskRule
    {
        public int RuleId { get; set; }
        public string RuleType { get; set; }
        public string RuleSummary { get; set; }
        public string Target { get; set; }
        public char CompareDirection { get; set; }
        public double SetValue { get; set; }
        public string WarnOperation { get; set; }
        public string DisplayUnit { get; set; }
        public int MarketNo { get; set; }
    }

    /// <summary>
    /// The stand-in server. Load reads one data file (root element ServerData; each child element is a
    /// row: Operator, Quote, RiskRule, FutureLocalParam, or a cache table named as the reader property,
    /// e.g. Stock, Future, DerIns, FutureEntrust). Start loads and registers the services in GContext.
    /// </summary>
    public static partial class StubServer
    {
        public static O.BizCommon.Cache.ClientCacheReader Cache { get; private set; }
        public static O.BizCommon.DerCache.ClientCacheReader DerCache { get; private set; }
        public static List<OperatorInfo> Operators { get; private set; }
        public static List<QuotationCache> Quotes { get; private set; }
        public static List<RiskRule> RiskRules { get; private set; }
        public static FutureLocalParam LocalParam { get; private set; }

        public static string DefaultDataFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ServerData.xml"); }
        }

        public static void Load(string path)
        {
            var root = XDocument.Load(path).Root;
            var cache = new O.BizCommon.Cache.ClientCacheReader();
            var derCache = new O.BizCommon.DerCache.ClientCacheReader();
            var operators = new List<OperatorInfo>();
            var quotes = new List<QuotationCache>();
            var rules = new List<RiskRule>();
            var local = new FutureLocalParam();
            foreach (var e in root.Elements())
            {
                string name = e.Name.LocalName;
                if (name == "Operator") operators.Add(RowMapper.Create<OperatorInfo>(e));
                else if (name == "Quote") quotes.Add(RowMapper.Create<QuotationCache>(e));
                else if (name == "RiskRule") rules.Add(RowMapper.Create<RiskRule>(e));
                else if (name == "FutureLocalParam") RowMapper.Fill(local, e);
                else
                {
                    object owner = cache.GetType().GetProperty(name) != null ? (object)cache : derCache;
                    var table = owner.GetType().GetProperty(name);
                    if (table == null) throw new InvalidDataException("Unknown data element " + name);
                    object reader = table.GetValue(owner, null);
                    reader.GetType().GetMethod("Load").Invoke(reader, new object[] { e });
                }
            }
            Cache = cache;
            DerCache = derCache;
            Operators = operators;
            Quotes = quotes;
            RiskRules = rules;
            LocalParam = local;
        }

        /// <summary>
        /// Loads the data file (default: data/ServerData.xml beside the assemblies) and registers the
        /// session of the first Operator of the file, both cache readers, the log, the data service and
        /// the LS controller.
        /// </summary>
        public static void Start(string dataFile = null)
        {
            Load(dataFile ?? DefaultDataFile);
            GContext.Register<IAppSession>(new AppSession(Operators.First()));
            GContext.Register<O.BizCommon.Cache.IClientCacheReader>(Cache);
            GContext.Register<O.BizCommon.DerCache.IClientCacheReader>(DerCache);
            GContext.Register<ILogManager>(new ConsoleLogManager());
            GContext.Register<IDataService>(new DataService());
            GContext.Register(new LSControllerDE());
        }
    }
}
