namespace O.Menu.Trade.FutureIns.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("O.Menu.Trade.FutureIns.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找类似 上期所不支持市价 的本地化字符串。
        /// </summary>
        internal static string 上期所不支持市价
        {
            get
            {
                return ResourceManager.GetString("上期所不支持市价", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 下单失败 的本地化字符串。
        /// </summary>
        internal static string 下单失败
        {
            get
            {
                return ResourceManager.GetString("下单失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 下单失败{0} 的本地化字符串。
        /// </summary>
        internal static string 下单失败X
        {
            get
            {
                return ResourceManager.GetString("下单失败{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 下单日志 的本地化字符串。
        /// </summary>
        internal static string 下单日志
        {
            get
            {
                return ResourceManager.GetString("下单日志", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 下单面板刷新委托价格可用失败 的本地化字符串。
        /// </summary>
        internal static string 下单面板刷新委托价格可用失败
        {
            get
            {
                return ResourceManager.GetString("下单面板刷新委托价格可用失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 下单面板可用价格刷新失败 的本地化字符串。
        /// </summary>
        internal static string 下单面板可用价格刷新失败
        {
            get
            {
                return ResourceManager.GetString("下单面板可用价格刷新失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不支持的交易市场{0} 的本地化字符串。
        /// </summary>
        internal static string 不支持的交易市场X
        {
            get
            {
                return ResourceManager.GetString("不支持的交易市场{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不支持的委托价格类型{0} 的本地化字符串。
        /// </summary>
        internal static string 不支持的委托价格类型X
        {
            get
            {
                return ResourceManager.GetString("不支持的委托价格类型{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不支持的比较方向{0} 的本地化字符串。
        /// </summary>
        internal static string 不支持的比较方向X
        {
            get
            {
                return ResourceManager.GetString("不支持的比较方向{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不支持的算法委托价格类型{0} 的本地化字符串。
        /// </summary>
        internal static string 不支持的算法委托价格类型X
        {
            get
            {
                return ResourceManager.GetString("不支持的算法委托价格类型{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 产品 的本地化字符串。
        /// </summary>
        internal static string 产品
        {
            get
            {
                return ResourceManager.GetString("产品", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 从缓存获取期货信息失败证券内码{0} 的本地化字符串。
        /// </summary>
        internal static string 从缓存获取期货信息失败证券内码X
        {
            get
            {
                return ResourceManager.GetString("从缓存获取期货信息失败证券内码{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 从缓存获取证券信息失败，合约代码:{0}，市场编号{1} 的本地化字符串。
        /// </summary>
        internal static string 从缓存获取证券信息失败合约代码X市场编号X
        {
            get
            {
                return ResourceManager.GetString("从缓存获取证券信息失败，合约代码:{0}，市场编号{1}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存指令交易选项 的本地化字符串。
        /// </summary>
        internal static string 保存指令交易选项
        {
            get
            {
                return ResourceManager.GetString("保存指令交易选项", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存指令选项出错 的本地化字符串。
        /// </summary>
        internal static string 保存指令选项出错
        {
            get
            {
                return ResourceManager.GetString("保存指令选项出错", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 元 的本地化字符串。
        /// </summary>
        internal static string 元
        {
            get
            {
                return ResourceManager.GetString("元", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单元 的本地化字符串。
        /// </summary>
        internal static string 单元
        {
            get
            {
                return ResourceManager.GetString("单元", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单元名称 的本地化字符串。
        /// </summary>
        internal static string 单元名称
        {
            get
            {
                return ResourceManager.GetString("单元名称", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 委托下达 的本地化字符串。
        /// </summary>
        internal static string 委托下达
        {
            get
            {
                return ResourceManager.GetString("委托下达", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 委托价格必须大于0 的本地化字符串。
        /// </summary>
        internal static string 委托价格必须大于0
        {
            get
            {
                return ResourceManager.GetString("委托价格必须大于0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 委托价格类型获取失败 的本地化字符串。
        /// </summary>
        internal static string 委托价格类型获取失败
        {
            get
            {
                return ResourceManager.GetString("委托价格类型获取失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 委托价格获取失败 的本地化字符串。
        /// </summary>
        internal static string 委托价格获取失败
        {
            get
            {
                return ResourceManager.GetString("委托价格获取失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 委托数量必须大于0 的本地化字符串。
        /// </summary>
        internal static string 委托数量必须大于0
        {
            get
            {
                return ResourceManager.GetString("委托数量必须大于0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 委托数量必须小于等于指令可委托数量{0} 的本地化字符串。
        /// </summary>
        internal static string 委托数量必须小于等于指令可委托数量X
        {
            get
            {
                return ResourceManager.GetString("委托数量必须小于等于指令可委托数量{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 异常处理 的本地化字符串。
        /// </summary>
        internal static string 异常处理
        {
            get
            {
                return ResourceManager.GetString("异常处理", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 必须为{0}的整数倍 的本地化字符串。
        /// </summary>
        internal static string 必须为最小价差X的整数倍
        {
            get
            {
                return ResourceManager.GetString("必须为{0}的整数倍", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 必须大于指定价{0} 的本地化字符串。
        /// </summary>
        internal static string 必须大于指定价X
        {
            get
            {
                return ResourceManager.GetString("必须大于指定价{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 必须小于指定价{0} 的本地化字符串。
        /// </summary>
        internal static string 必须小于指定价X
        {
            get
            {
                return ResourceManager.GetString("必须小于指定价{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 您的申请已提交，委托序号为{0} 的本地化字符串。
        /// </summary>
        internal static string 您的申请已提交委托序号为X
        {
            get
            {
                return ResourceManager.GetString("您的申请已提交，委托序号为{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 手 的本地化字符串。
        /// </summary>
        internal static string 手
        {
            get
            {
                return ResourceManager.GetString("手", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 投资类型 的本地化字符串。
        /// </summary>
        internal static string 投资类型
        {
            get
            {
                return ResourceManager.GetString("投资类型", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 持仓信息查询失败 的本地化字符串。
        /// </summary>
        internal static string 持仓信息查询失败
        {
            get
            {
                return ResourceManager.GetString("持仓信息查询失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 撤单失败 的本地化字符串。
        /// </summary>
        internal static string 撤单失败
        {
            get
            {
                return ResourceManager.GetString("撤单失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 撤单服务没有返回结果 的本地化字符串。
        /// </summary>
        internal static string 撤单服务没有返回结果
        {
            get
            {
                return ResourceManager.GetString("撤单服务没有返回结果", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 无效的期货合约 的本地化字符串。
        /// </summary>
        internal static string 无效的期货合约
        {
            get
            {
                return ResourceManager.GetString("无效的期货合约", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 普通委托下单失败 的本地化字符串。
        /// </summary>
        internal static string 普通委托下单失败
        {
            get
            {
                return ResourceManager.GetString("普通委托下单失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 普通委托下达返回异常，委托明细记录数为0 的本地化字符串。
        /// </summary>
        internal static string 普通委托下达返回异常_委托明细记录数为0
        {
            get
            {
                return ResourceManager.GetString("普通委托下达返回异常，委托明细记录数为0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 普通委托下达返回异常委托明细记录数为0 的本地化字符串。
        /// </summary>
        internal static string 普通委托下达返回异常委托明细记录数为0
        {
            get
            {
                return ResourceManager.GetString("普通委托下达返回异常委托明细记录数为0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 更新可用失败 的本地化字符串。
        /// </summary>
        internal static string 更新可用失败
        {
            get
            {
                return ResourceManager.GetString("更新可用失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 更新合约可用数量失败 的本地化字符串。
        /// </summary>
        internal static string 更新合约可用数量失败
        {
            get
            {
                return ResourceManager.GetString("更新合约可用数量失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 更新最小价差失败 的本地化字符串。
        /// </summary>
        internal static string 更新最小价差失败
        {
            get
            {
                return ResourceManager.GetString("更新最小价差失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 有{0}笔委托下达失败 的本地化字符串。
        /// </summary>
        internal static string 有X笔委托下达失败
        {
            get
            {
                return ResourceManager.GetString("有{0}笔委托下达失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 期货交易发生异常 的本地化字符串。
        /// </summary>
        internal static string 期货交易发生异常
        {
            get
            {
                return ResourceManager.GetString("期货交易发生异常", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 期货合约 的本地化字符串。
        /// </summary>
        internal static string 期货合约
        {
            get
            {
                return ResourceManager.GetString("期货合约", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 期货指令不支持套利单委托 的本地化字符串。
        /// </summary>
        internal static string 期货指令不支持套利单委托
        {
            get
            {
                return ResourceManager.GetString("期货指令不支持套利单委托", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 期货指令交易菜单 的本地化字符串。
        /// </summary>
        internal static string 期货指令交易菜单
        {
            get
            {
                return ResourceManager.GetString("期货指令交易菜单", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 未选中任何期货品种 的本地化字符串。
        /// </summary>
        internal static string 未选中任何期货品种
        {
            get
            {
                return ResourceManager.GetString("未选中任何期货品种", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 没有填写合约信息 的本地化字符串。
        /// </summary>
        internal static string 没有填写合约信息
        {
            get
            {
                return ResourceManager.GetString("没有填写合约信息", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 没有输入委托数量 的本地化字符串。
        /// </summary>
        internal static string 没有输入委托数量
        {
            get
            {
                return ResourceManager.GetString("没有输入委托数量", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 没有选择{0} 的本地化字符串。
        /// </summary>
        internal static string 没有选择X
        {
            get
            {
                return ResourceManager.GetString("没有选择{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 没设置上期所市价选项，是否强制成功提交委托？ 的本地化字符串。
        /// </summary>
        internal static string 没设置上期所市价选项提示
        {
            get
            {
                return ResourceManager.GetString("没设置上期所市价选项，是否强制成功提交委托？", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 点击下单按钮 的本地化字符串。
        /// </summary>
        internal static string 点击下单按钮
        {
            get
            {
                return ResourceManager.GetString("点击下单按钮", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确实要删除选中的{0}条默认手数设置吗？ 的本地化字符串。
        /// </summary>
        internal static string 确实要删除选中的X条默认手数设置吗
        {
            get
            {
                return ResourceManager.GetString("确实要删除选中的{0}条默认手数设置吗？", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 组合名称 的本地化字符串。
        /// </summary>
        internal static string 组合名称
        {
            get
            {
                return ResourceManager.GetString("组合名称", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 股指期货限价指令最大手数不得超过100手 的本地化字符串。
        /// </summary>
        internal static string 股指期货限价指令最大手数不得超过100手
        {
            get
            {
                return ResourceManager.GetString("股指期货限价指令最大手数不得超过100手", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 获取{0}失败，合约代码:{1}，市场编号{2} 的本地化字符串。
        /// </summary>
        internal static string 获取X失败合约代码X市场编号X
        {
            get
            {
                return ResourceManager.GetString("获取{0}失败，合约代码:{1}，市场编号{2}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 获取{0}失败，行情无效合约代码:{1}，市场编号{2} 的本地化字符串。
        /// </summary>
        internal static string 获取X失败行情无效合约代码X市场编号X
        {
            get
            {
                return ResourceManager.GetString("获取{0}失败，行情无效合约代码:{1}，市场编号{2}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 获取期货最小价差失败 的本地化字符串。
        /// </summary>
        internal static string 获取期货最小价差失败
        {
            get
            {
                return ResourceManager.GetString("获取期货最小价差失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 获取行情信息失败，合约代码:{0}，市场编号{1} 的本地化字符串。
        /// </summary>
        internal static string 获取行情信息失败合约代码X市场编号X
        {
            get
            {
                return ResourceManager.GetString("获取行情信息失败，合约代码:{0}，市场编号{1}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 获取默认手数失败 的本地化字符串。
        /// </summary>
        internal static string 获取默认手数失败
        {
            get
            {
                return ResourceManager.GetString("获取默认手数失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 设置投机类型失败 的本地化字符串。
        /// </summary>
        internal static string 设置投机类型失败
        {
            get
            {
                return ResourceManager.GetString("设置投机类型失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 该{0}的默认手数已存在，默认{1}是否覆盖? 的本地化字符串。
        /// </summary>
        internal static string 该X的默认手数已存在默认X是否覆盖
        {
            get
            {
                return ResourceManager.GetString("该{0}的默认手数已存在，默认{1}是否覆盖?", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请先选中要删除的默认手数设置 的本地化字符串。
        /// </summary>
        internal static string 请先选中要删除的默认手数设置
        {
            get
            {
                return ResourceManager.GetString("请先选中要删除的默认手数设置", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 资金信息查询失败 的本地化字符串。
        /// </summary>
        internal static string 资金信息查询失败
        {
            get
            {
                return ResourceManager.GetString("资金信息查询失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 错误的投资类型{0} 的本地化字符串。
        /// </summary>
        internal static string 错误的投资类型X
        {
            get
            {
                return ResourceManager.GetString("错误的投资类型{0}", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 后台任务执行出错 的本地化字符串。
        /// </summary>
        internal static string CALLBACK
        {
            get
            {
                return ResourceManager.GetString("CALLBACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 期货3指令交易界面委托五档 的本地化字符串。
        /// </summary>
        internal static string 期货3指令交易界面委托五档
        {
            get
            {
                return ResourceManager.GetString("期货3指令交易界面委托五档", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 期货3指令交易界面成交表格 的本地化字符串。
        /// </summary>
        internal static string 期货3指令交易界面成交表格
        {
            get
            {
                return ResourceManager.GetString("期货3指令交易界面成交表格", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 获取默认委托价格失败 的本地化字符串。
        /// </summary>
        internal static string 获取默认委托价格失败
        {
            get
            {
                return ResourceManager.GetString("获取默认委托价格失败", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 未成交 的本地化字符串。
        /// </summary>
        internal static string 未成交
        {
            get
            {
                return ResourceManager.GetString("未成交", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 成交 的本地化字符串。
        /// </summary>
        internal static string 成交
        {
            get
            {
                return ResourceManager.GetString("成交", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 全部 的本地化字符串。
        /// </summary>
        internal static string 全部
        {
            get
            {
                return ResourceManager.GetString("全部", resourceCulture);
            }
        }
    }
}
