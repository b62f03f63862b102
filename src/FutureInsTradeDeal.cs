/*
 * Hosts one deal query panel that shows real-time deal records, kept only when they are index or
 * commodity futures placed by the signed-in operator and not spot or arbitrage instruments. On
 * load, outside design mode, the derivative context is initialised before Init. Init then sets up
 * the panel, hooks the filter, initialises the panel, names its grid and loads data.
 * AsyncRefreshData lets callers force a background reload later.
 */
using System;
using System.Windows.Forms;
using O.BizControl.Derivative;
using O.BizControl.OnOff;
using O.Common.GlobalContext;
using O.BizControl.BaseControl;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using IClientCacheReader = O.BizCommon.Cache.IClientCacheReader;

namespace O.Menu.Trade.FutureIns
{
	public class FutureInsTradeDeal : O.BizControl.BaseControl.OUserControl
	{
		private System.ComponentModel.IContainer components;
		private O.BizControl.Derivative.DealQueryPanel dealQryPanel;
		#region 构造函数
		public FutureInsTradeDeal()
		{
			InitializeComponent();
		}
		
		#region OUI框架相关
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Returning here in the designer keeps the shared context and cache lookups from
			// running.
			if (O.Common.Public.FormHelper.IsDesignMode()) { return;}


			DerivativeContext.Get().Init();
			Init();
		}
		#endregion
		#endregion
		
		#region 初始化
		

		public void Init()
		{
			//下达成交查询
			dealQryPanel.DisplayMode = O.DerCommon.DisplayMode.锁定模式;
			dealQryPanel.EnableBatchSum = false;
			dealQryPanel.AdviseFlag = false;   //是否启用报盘商推送
			// The filter is attached before the panel's Init and LoadData, so the first load
			// already applies it.
			dealQryPanel.CacheFiltering += new Predicate<IFutureRealdealCache>(dealQryPanel_CacheFiltering);
			dealQryPanel.Init();
			dealQryPanel.GridName = "FutureInsTradeDeal.成交查询";
			dealQryPanel.LoadData();

		}
		#endregion
		#region 公共方法
		/// <summary>
		/// 异步刷新数据
		/// </summary>
		public void AsyncRefreshData()
		{
			dealQryPanel.AsynForceRefreshData();
		}
		#endregion
		#region 内部函数

		bool dealQryPanel_CacheFiltering(IFutureRealdealCache cache)
		{
			if (cache == null) 
				return false;

			if (cache.TradeInterfaceType != InnerTradeInterfaceType.股指期货            //股指期货
				&& cache.TradeInterfaceType != InnerTradeInterfaceType.商品期货) //商品期货
			{
				return false;
			}

			// Records placed by other operators of the same session are hidden.
			if (cache.OperatorNo != GContext.Get<O.Common.GlobalContext.IAppSession>().OperatorInfo.OperatorNo)
			{
				return false;
			}
			// The stock type comes from the client cache, keyed by report code and market number.
			var stock = GContext.Get<IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false);
			if (stock.StockType == InnerStockType.期货现货 || stock.StockType == InnerStockType.期货套利)
			{
				return false;
			}

			return true;
		}
		#endregion

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FutureInsTradeDeal));
			this.dealQryPanel = new O.BizControl.Derivative.DealQueryPanel();
			this.SuspendLayout();
			// 
			// dealQryPanel
			// 
			this.dealQryPanel.AssetIdList = null;
			this.dealQryPanel.CheckedDetailSum = true;
			this.dealQryPanel.CombiIdList = null;
			this.dealQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dealQryPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.dealQryPanel.FundIdList = null;
			this.dealQryPanel.GridName = "";
			this.dealQryPanel.Location = new System.Drawing.Point(0, 0);
			this.dealQryPanel.Margin = new System.Windows.Forms.Padding(0);
			this.dealQryPanel.Name = "dealQryPanel";
			this.dealQryPanel.NeedRefreshView = false;
			this.dealQryPanel.Size = new System.Drawing.Size(837, 485);
			this.dealQryPanel.TabIndex = 0;
			this.dealQryPanel.分割线1是否显示 = true;
			this.dealQryPanel.工具栏1是否显示 = true;
			// 
			// FutureInsTradeDeal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dealQryPanel);
			this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Name = "FutureInsTradeDeal";
			this.Size = new System.Drawing.Size(837, 485);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
