// Stand-in for the trading client's framework: the global service registry, session, log and data service.
using System;
using System.Collections.Generic;

namespace O.Common.GlobalContext
{
    public static partial class GContext
    {
        private static readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static void Register<T>(T service)
        {
            lock (_services) { _services[typeof(T)] = service; }
        }

        public static T Get<T>()
        {
            lock (_services)
            {
                object o;
                if (_services.TryGetValue(typeof(T), out o)) return (T)o;
            }
            throw new InvalidOperationException("GContext: no service registered for " + typeof(T).FullName);
        }
    }

    public partial class OperatorInfo
    {
        public int OperatorNo { get; set; }
        public string OperatorName { get; set; }
        public int CompanyId { get; set; }
        public bool CombiEnable { get; set; }
    }

    public partial interface IAppSession
    {
        OperatorInfo OperatorInfo { get; }
    }

    public partial class AppSession : IAppSession
    {
        public AppSession(OperatorInfo info) { OperatorInfo = info; }
        public OperatorInfo OperatorInfo { get; private set; }
    }

    public partial interface ILogManager
    {
        void LogException(string menu, string action, Exception ex);
        void LogMenu(string action, string message);
        void LogCache_Error(string title, string message);
    }

    /// <summary>Writes every log line to Console.Error.</summary>
    public partial class ConsoleLogManager : ILogManager
    {
        public void LogException(string menu, string action, Exception ex)
        {
            Console.Error.WriteLine("[{0:HH:mm:ss}] {1}/{2}: {3}", DateTime.Now, menu, action, ex);
        }

        public void LogMenu(string action, string message)
        {
            Console.Error.WriteLine("[{0:HH:mm:ss}] {1}: {2}", DateTime.Now, action, message);
        }

        public void LogCache_Error(string title, string message)
        {
            Console.Error.WriteLine("[{0:HH:mm:ss}] cache error {1}: {2}", DateTime.Now, title, message);
        }
    }

    public partial interface ITraderInfo
    {
        void RegisterMenu(object menu);
    }

    public partial interface IDataService
    {
        ITraderInfo TraderInfo { get; }
    }

    /// <summary>Keeps the menus registered by the signed-in trader.</summary>
    public partial class TraderInfo : ITraderInfo
    {
        public readonly List<object> Menus = new List<object>();

        public void RegisterMenu(object menu)
        {
            lock (Menus) { if (!Menus.Contains(menu)) Menus.Add(menu); }
        }
    }

    public partial class DataService : IDataService
    {
        private readonly TraderInfo _traderInfo = new TraderInfo();
        public ITraderInfo TraderInfo { get { return _traderInfo; } }
    }
}
