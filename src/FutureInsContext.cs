using System;
using System.Collections.Generic;
using O.BizCommon.DerCache;
using O.Common.GlobalContext;
using O.Common.LogicServiceDE;
using IClientCacheReader = O.BizCommon.Cache.IClientCacheReader;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// 期货指令交易的服务容器: one instance per service type.
    /// </summary>
    public static partial class FutureInsContext
    {
        private static readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        /// <summary>
        /// Creates the module's services; services already created are kept, so panels that
        /// registered a flow builder keep it.
        /// </summary>
        public static void Init()
        {
            Get<FutureInsService>();
            Get<FairInsPreviewService>();
            Get<BatchInsPreviewService>();
        }

        public static T Get<T>() where T : class, new()
        {
            lock (_services)
            {
                object service;
                if (!_services.TryGetValue(typeof(T), out service))
                {
                    service = new T();
                    _services[typeof(T)] = service;
                }
                return (T)service;
            }
        }
    }

    /// <summary>
    /// 期货指令服务
    /// </summary>
    public partial class FutureInsService
    {
        /// <summary>
        /// Sets the instructions' new-flag in one call: isNew false marks them viewed ('1'), true
        /// marks them new ('0'). The call's outputs are added to outs.
        /// </summary>
        public void SetInsNewFlag(List<int> insIds, bool isNew, ref List<LSOUTPUT_期货指令_指令查看状态更新> outs)
        {
            if (outs == null)
                outs = new List<LSOUTPUT_期货指令_指令查看状态更新>();
            if (insIds == null || insIds.Count <= 0)
                return;
            var input = new LSINPUT_期货指令_指令查看状态更新();
            foreach (int insId in insIds)
            {
                input.InsnewflagList.Add(new zl_oinsnewflag() { InsId = insId, NewinsFlag = isNew ? '0' : '1' });
            }
            var result = GContext.Get<LSControllerDE>().LS_期货指令_指令查看状态更新.Call(input, -1);
            if (result != null)
                outs.AddRange(result);
        }
    }

    /// <summary>
    /// 期货指令交易的公共常量
    /// </summary>
    public static partial class FutureInsUtil
    {
        /// <summary>
        /// The menu name InsOptionForm hands its shortcut-key panel.
        /// </summary>
        public const string 默认设置区域Key = "期货指令交易";

        /// <summary>
        /// Makes a share of lots whole: 取整 up, 四舍五入 to nearest, 舍去 down.
        /// </summary>
        internal static decimal RoundLots(decimal value, EntrustNumFloat mode)
        {
            switch (mode)
            {
                case EntrustNumFloat.取整:
                    return Math.Ceiling(value);
                case EntrustNumFloat.四舍五入:
                    return Math.Round(value, 0, MidpointRounding.AwayFromZero);
                default:
                    return Math.Floor(value);
            }
        }

        /// <summary>
        /// What an instruction stock has left: InsAmount less the lots entrusted (EntrustAmount and
        /// TotalEntrustAmount), as the order service counts it.
        /// </summary>
        internal static double LotsLeft(IDerInsStockCache insStock)
        {
            return Math.Max(0, insStock.InsAmount - insStock.EntrustAmount - insStock.TotalEntrustAmount);
        }

        internal static string FundName(int fundId)
        {
            var fund = GContext.Get<IClientCacheReader>().Fund.GetPK(fundId, false);
            return fund == null ? fundId.ToString() : fund.FundName;
        }

        internal static string AssetName(int assetId)
        {
            var asset = GContext.Get<IClientCacheReader>().Asset.GetPK(assetId, false);
            return asset == null ? assetId.ToString() : asset.AssetName;
        }

        internal static string CombiName(int combiId)
        {
            var combi = GContext.Get<IClientCacheReader>().Combi.GetPK(combiId, false);
            return combi == null ? combiId.ToString() : combi.CombiName;
        }
    }
    /// <summary>
    /// What both previews' contexts share: the flow's status and the reason of a failure.
    /// </summary>
    public abstract partial class InsPreviewContextBase
    {
        public ProcessStatus Status { get; set; }
        public string PreviewRemark { get; set; } = string.Empty;
    }

    /// <summary>
    /// The preview flow both previews run: a builder (kept by BuildFlow) clears and adds the
    /// modules, and RunFlow runs them in the order added on the current context, stopping at the
    /// first that sets Status Fail, else ending with Success.
    /// </summary>
    public abstract partial class InsPreviewFlowService<TContext> where TContext : InsPreviewContextBase
    {
        private readonly object _runLock = new object();
        private readonly List<Action> _modules = new List<Action>();
        private Action _builder;

        /// <summary>
        /// The context the modules work on (the preview's static Instance).
        /// </summary>
        protected abstract TContext Context { get; }

        public void BuildFlow(Action builder)
        {
            _builder = builder;
        }

        public void ClearFlowModules()
        {
            lock (_modules)
                _modules.Clear();
        }

        public void AddFlowModule(Action module)
        {
            lock (_modules)
                _modules.Add(module);
        }

        public void RunFlow()
        {
            lock (_runLock)
            {
                var context = Context;
                if (context == null)
                    return;
                context.Status = ProcessStatus.Geting;
                context.PreviewRemark = string.Empty;
                try
                {
                    if (_builder != null)
                        _builder();
                    Action[] modules;
                    lock (_modules)
                        modules = _modules.ToArray();
                    foreach (var module in modules)
                    {
                        module();
                        if (context.Status == ProcessStatus.Fail)
                            return;
                    }
                    context.Status = ProcessStatus.Success;
                }
                catch (Exception ex)
                {
                    context.Status = ProcessStatus.Fail;
                    context.PreviewRemark = "生成预览数据出错：" + ex.Message;
                }
            }
        }

        /// <summary>
        /// Marks the context failed with a remark, for a module's check.
        /// </summary>
        protected void Fail(TContext context, string remark)
        {
            context.Status = ProcessStatus.Fail;
            context.PreviewRemark = remark;
        }
    }
}
