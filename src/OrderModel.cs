/*
 * Holds the editable fields of one futures order: account ids, instrument, investment type,
 * direction, open/close, price and amounts. The id fields start at -1 until assigned. Copy makes a
 * partial duplicate, and Compare checks whether another model refers to the same account,
 * instrument and trade direction. A caller can therefore snapshot an order and later test whether
 * its key fields have changed.
 */
using System;
using O.DerCommon;
using O.BizControl.Derivative;
using O.BizCommon.Cache;

namespace O.Menu.Trade.FutureIns
{
    public class OrderModel
    {

        #region properties
        private int _fundId = -1;//基金id

        public int FundId
        {
            get { return _fundId; }
            set { _fundId = value; }
        }
        private int _assetId = -1; // 资产id

        public int AssetId
        {
            get { return _assetId; }
            set { _assetId = value; }
        }
        private int _combiId = -1;//组合id

        public int CombiId
        {
            get { return _combiId; }
            set { _combiId = value; }
        }
        private Boolean _isCombi = false;

        public bool IsCombi
        {
            get { return _isCombi; }
            set { _isCombi = value; }
        }

        private int _insId = -1;

        public int InsId
        {
            get { return _insId; }
            set { _insId = value; }
        }

        private int _DerInsStockId = -1;

        public int DerInsStockId
        {
            get { return _DerInsStockId; }
            set { _DerInsStockId = value; }
        }

        private IStockCache _stockInfo;

        public IStockCache StockInfo
        {
            get { return _stockInfo; }
            set { _stockInfo = value; }
        }

        private FutureInvestType _investType = FutureInvestType.None;//投机套保类型

        public FutureInvestType InvestType
        {
            get { return _investType; }
            set { _investType = value; }
        }

        private O.DerCommon.BuySell _buySell;

        public O.DerCommon.BuySell BuySell
        {
            get { return _buySell; }
            set { _buySell = value; }
        }

        private O.DerCommon.OpenClose _openClose;

        public O.DerCommon.OpenClose OpenClose
        {
            get { return _openClose; }
            set { _openClose = value; }
        }

        private double _insPrice;//委托价格

        public double InsPrice
        {
            get { return _insPrice; }
            set { _insPrice = value; }
        }

        private double _insAmount;//委托数量

        public double InsAmount
        {
            get { return _insAmount; }
            set { _insAmount = value; }
        }

        /// <summary>
        /// Kept separately from InsAmount, and not carried over by Copy.
        /// </summary>
        private double _unEntrustAmount;//未委托数量

        public double UnEntrustAmount
        {
            get { return _unEntrustAmount; }
            set { _unEntrustAmount = value; }
        }

        #endregion

        #region methods
        /// <summary>
        /// Copies only the fields set below. CombiId, InsId, DerInsStockId and UnEntrustAmount keep
        /// their defaults in the copy: -1 for the ids and 0 for the amount. StockInfo refers to the
        /// same object as in the original rather than a new one.
        /// </summary>
        public OrderModel Copy()
        {
            return new OrderModel()
            {
                AssetId = this.AssetId,
                FundId = this.FundId,
                StockInfo = this.StockInfo,
                OpenClose = this.OpenClose,
                BuySell = this.BuySell,
                IsCombi = this.IsCombi,
                InvestType = this.InvestType,
                InsAmount = this.InsAmount,
                InsPrice = this.InsPrice
            };
        }

        /// <summary>
        /// 比较(copy 副本)用
        /// </summary>
        public bool Compare(OrderModel cmpModel)
        {
            // Both models must have a non-null StockInfo, because its ReportCode and MarketNo are
            // read directly. Price, amount, InvestType and IsCombi are ignored: two models that
            // differ only in price, say 10.5 versus 11.0, still compare true.
            if (cmpModel == null) return false;

            if (cmpModel.FundId != this.FundId ||
                cmpModel.AssetId != this.AssetId ||
                cmpModel.StockInfo.ReportCode != this.StockInfo.ReportCode ||
                cmpModel.StockInfo.MarketNo != this.StockInfo.MarketNo ||
                cmpModel.BuySell != this.BuySell ||
                cmpModel.OpenClose != this.OpenClose)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
