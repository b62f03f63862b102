/*
 * Hosts a four-tab futures instruction menu whose page panels are built only when their tab is
 * selected. Outside design mode, the constructor prepares the derivative and instruction contexts.
 * OnLoad then registers the menu and preloads a future trade cache in a background call.
 * pg_SelectedPageChanged creates each page's panel once, under a window-update lock. RefreshData
 * forwards to the panel of the selected tab, so a tab whose panel was never created is not
 * refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.Public;
using O.BizCommon.SyncService;
using O.Common.Thread;
using O.DerCommon;
using O.Menu.Ins.DerCommon;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// Declares the cached data sets this menu depends on; the Stock entry is limited to the listed
    /// market numbers.
    /// </summary>
    [MenuRequiredCache("Stock", "market_no:3,4,7,9,34")]
    [MenuRequiredCache("SysParamValue")]
    [MenuRequiredCache("FundParamValue")]
    [MenuRequiredCache("Future")]
    public class FutureInsTradeView : OMenuBase
    {
        /// <summary>
        /// Each panel field stays null until its tab is first selected, and both
        /// pg_SelectedPageChanged and RefreshData test for that null.
        /// </summary>
        private FutureInsTradeDeal _dealPanel;
        private FutureInsFairEntrust _fairEntrustPanel;
        private FutureInsTradeEntrust _entrustsPanel;
        private FutureInsTradePanel _insTradePanel;
        private AsyncManager _asynManager;

        #region  API
        /// <summary>
        /// Win32 LockWindowUpdate suspends drawing for one window at a time; passing IntPtr.Zero
        /// releases the lock.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);
        #endregion


        public FutureInsTradeView()
        {
            InitializeComponent();

            // In the designer none of the runtime contexts are set up and _asynManager stays null,
            // which is why OnLoad checks it before use.
            if (!FormHelper.IsDesignMode())
            {
                DerivativeContext.Get().Init();
                FutureInsContext.Init();

                // Background failures are wrapped in an OException with the CALLBACK resource text
                // and shown in a message box owned by the form that hosts this control.
                _asynManager = new AsyncManager(ex => OMsgBoxUtility.ShowException(this.FindForm(), new OException(Properties.Resources.CALLBACK, ex), true));
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_asynManager != null)
                _asynManager.BeginInvoke(InitCache);
        }

        /// <summary>
        /// Runs on the background call started from OnLoad: it registers this menu with the trader
        /// info service, then forces a full load of the FutureTradeAvail cache.
        /// </summary>
        private void InitCache(AsyncContext context)
        {
            GContext.Get<IDataService>().TraderInfo.RegisterMenu(this);

            DerCacheEx.ForceGetAll(GContext.Get<O.BizCommon.DerCache.IClientCacheReader>().FutureTradeAvail);
        }

        private void pg_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (pg.SelectedTabPage == pageFutureInsTrade)
            {
                if (_insTradePanel == null)
                {
                    //windows lock
                    try
                    {
                        // The parent window is locked, not this control, so the new docked panel
                        // appears in one repaint. With no parent nothing is locked, but the panel
                        // is still created and added.
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(this.Parent.Handle);
                        }
                        // Created and added only once; later selections of this tab reuse the same
                        // panel.
                        _insTradePanel = new FutureInsTradePanel();
                        _insTradePanel.Name = "_insTradePanel";
                        _insTradePanel.Dock = DockStyle.Fill;
                        this.pageFutureInsTrade.Controls.Add(_insTradePanel);
                    }
                    finally
                    {
                        // The unlock sits in finally, so a throwing panel constructor cannot leave
                        // the parent's drawing suspended. It uses the same Parent check as the
                        // lock.
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(IntPtr.Zero);
                        }
                    }
                }
            }
            else if (pg.SelectedTabPage == pagePairEntrust)
            {
                // Same lazy, locked creation as the first tab; the other two tabs repeat this
                // pattern with their own panels.
                if (_fairEntrustPanel == null)
                {
                    //windows lock
                    try
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(this.Parent.Handle);
                        }
                        _fairEntrustPanel = new FutureInsFairEntrust();

                        _fairEntrustPanel.Dock = DockStyle.Fill;
                        this.pagePairEntrust.Controls.Add(_fairEntrustPanel);
                    }
                    finally
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(IntPtr.Zero);
                        }
                    }
                }
            }
            else if (pg.SelectedTabPage == pageEntrusts)
            {
                if (_entrustsPanel == null)
                {
                    //windows lock
                    try
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(this.Parent.Handle);
                        }
                        _entrustsPanel = new FutureInsTradeEntrust();
                        _entrustsPanel.Dock = DockStyle.Fill;
                        this.pageEntrusts.Controls.Add(_entrustsPanel);
                    }
                    finally
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(IntPtr.Zero);
                        }
                    }
                }
            }
            else if (pg.SelectedTabPage == pageRealDeal)
            {
                if (_dealPanel == null)
                {
                    //windows lock
                    try
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(this.Parent.Handle);
                        }
                        _dealPanel = new FutureInsTradeDeal();
                        _dealPanel.Dock = DockStyle.Fill;
                        this.pageRealDeal.Controls.Add(_dealPanel);
                    }
                    finally
                    {
                        if (this.Parent != null)
                        {
                            LockWindowUpdate(IntPtr.Zero);
                        }
                    }
                }
            }
        }

        protected override void OnPluginClosed(EventArgs e)
        {
            base.OnPluginClosed(e);
        }


        public override void RefreshData()
        {
            // Only the selected tab's panel is refreshed, through its own asynchronous refresh. If
            // that panel has not been created yet, the method falls through and does nothing.
            if (this.pg.SelectedTabPage == pageFutureInsTrade)
            {
                if (_insTradePanel != null)
                {
                    _insTradePanel.AsyncRefreshData();
                    return;
                }
            }
            else if (this.pg.SelectedTabPage == pagePairEntrust)
            {
                if (_fairEntrustPanel != null)
                {
                    _fairEntrustPanel.AsyncRefreshData();
                    return;
                }
            }
            else if (this.pg.SelectedTabPage == pageEntrusts)
            {
                if (_entrustsPanel != null)
                {
                    _entrustsPanel.AsyncRefreshData();
                    return;
                }
            }
            else if (this.pg.SelectedTabPage == pageRealDeal)
            {
                if (_dealPanel != null)
                {
                    _dealPanel.AsyncRefreshData();
                    return;
                }
            }
        }

        public override void ReveiceMessage(string topicName, byte[] message)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when one exists; the base disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pg = new O.BizControl.BaseControl.ODevTabControl();
            this.pageFutureInsTrade = new DevExpress.XtraTab.XtraTabPage();
            this.pagePairEntrust = new DevExpress.XtraTab.XtraTabPage();
            this.pageEntrusts = new DevExpress.XtraTab.XtraTabPage();
            this.pageRealDeal = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.pg)).BeginInit();
            this.pg.SuspendLayout();
            this.SuspendLayout();
            // 
            // pg
            // 
            this.pg.Cursor = System.Windows.Forms.Cursors.Default;
            this.pg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pg.Location = new System.Drawing.Point(0, 0);
            this.pg.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pg.Name = "pg";
            this.pg.SelectedTabPage = this.pageFutureInsTrade;
            this.pg.Size = new System.Drawing.Size(1066, 596);
            this.pg.TabControlName = "黄金易下单";
            this.pg.TabIndex = 0;
            this.pg.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageFutureInsTrade,
            this.pagePairEntrust,
            this.pageEntrusts,
            this.pageRealDeal});
            this.pg.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.pg_SelectedPageChanged);
            // 
            // pageFutureInsTrade
            // 
            this.pageFutureInsTrade.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pageFutureInsTrade.Name = "pageFutureInsTrade";
            this.pageFutureInsTrade.Size = new System.Drawing.Size(1066, 559);
            this.pageFutureInsTrade.Text = "期货指令";
            // 
            // pagePairEntrust
            // 
            this.pagePairEntrust.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pagePairEntrust.Name = "pagePairEntrust";
            this.pagePairEntrust.Size = new System.Drawing.Size(1066, 559);
            this.pagePairEntrust.Text = "平仓确认";
            // 
            // pageEntrusts
            // 
            this.pageEntrusts.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pageEntrusts.Name = "pageEntrusts";
            this.pageEntrusts.Size = new System.Drawing.Size(1066, 559);
            this.pageEntrusts.Text = "委托查询";
            // 
            // pageRealDeal
            // 
            this.pageRealDeal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pageRealDeal.Name = "pageRealDeal";
            this.pageRealDeal.Size = new System.Drawing.Size(1066, 559);
            this.pageRealDeal.Text = "成交查询";
            // 
            // FutureInsTradeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pg);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "黄金易下单";
            this.Size = new System.Drawing.Size(1066, 596);
            ((System.ComponentModel.ISupportInitialize)(this.pg)).EndInit();
            this.pg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private O.BizControl.BaseControl.ODevTabControl pg;
        private DevExpress.XtraTab.XtraTabPage pageFutureInsTrade;
        private DevExpress.XtraTab.XtraTabPage pageEntrusts;
        private DevExpress.XtraTab.XtraTabPage pageRealDeal;
        private DevExpress.XtraTab.XtraTabPage pagePairEntrust;
        private FutureInsFairEntrust futureInsFairEntrust1;
    }
}
