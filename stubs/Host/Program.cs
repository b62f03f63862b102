// Stand-in for the trading client: loads the stand-in server's data, registers the services the module
// asks for and opens the menu named on the command line in a window.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace O.Host
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(OpenMenu(args.Length > 0 ? args[0] : "FutureInsTradeView"));
        }

        /// <summary>
        /// Starts the stand-in server on the data beside the program and builds a window holding the
        /// module's control of the given name (short or full).
        /// </summary>
        public static Form OpenMenu(string name)
        {
            O.Stubs.StubServer.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ServerData.xml"));
            Type type = typeof(O.Menu.Trade.FutureIns.FutureInsTradeView).Assembly.GetType(name.Contains(".") ? name : "O.Menu.Trade.FutureIns." + name, true);
            Control menu = (Control)Activator.CreateInstance(type);
            // The window is at least as large as the control was designed, so no part lies outside it,
            // but no larger than the screen, so the anchored buttons stay within reach.
            Form form = new Form { Text = name, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(Math.Max(1260, menu.Width), Math.Max(760, menu.Height)) };
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            form.Size = new Size(Math.Min(form.Width, area.Width), Math.Min(form.Height, area.Height));
            menu.Dock = DockStyle.Fill;
            form.Controls.Add(menu);
            return form;
        }
    }
}
