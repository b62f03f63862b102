// Stand-in for the trading client's framework: the O.BizControl.OnOff namespace.
// src only imports it (FutureInsTradeDeal.cs); the inner code constants it reads there
// (InnerTradeInterfaceType, InnerStockType) are core's, in O.BizCommon.Cache.
namespace O.BizControl.OnOff
{
    internal static partial class OnOffNamespace
    {
    }
}
