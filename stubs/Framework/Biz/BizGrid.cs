// Stand-in for the trading client's framework: the grid filling shared by the business panels and dialogs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace O.BizControl.Derivative
{
    /// <summary>Fills a grid with rows, one column per simple public property of the row type.</summary>
    internal static partial class BizGrid
    {
        public static DataGridView Create()
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
        }

        private static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        public static List<System.Reflection.PropertyInfo> Columns(Type t, string[] exclude)
        {
            var types = new List<Type> { t };
            if (t.IsInterface)
                types.AddRange(t.GetInterfaces());
            return types.SelectMany(x => x.GetProperties())
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType)
                            && (exclude == null || !exclude.Contains(p.Name)))
                .GroupBy(p => p.Name).Select(g => g.First()).ToList();
        }

        public static void Fill(DataGridView grid, IList rows, string[] exclude)
        {
            var t = rows == null ? typeof(object) : (rows.GetType().IsGenericType ? rows.GetType().GetGenericArguments()[0] : typeof(object));
            Fill(grid, t, rows == null ? new object[0] : rows.Cast<object>(), exclude);
        }

        public static void Fill(DataGridView grid, Type rowType, IEnumerable<object> rows, string[] exclude)
        {
            var props = Columns(rowType, exclude);
            if (grid.Columns.Count != props.Count || props.Where((p, i) => grid.Columns[i].Name != p.Name).Any())
            {
                grid.Columns.Clear();
                foreach (var p in props)
                    grid.Columns.Add(p.Name, p.Name);
            }
            grid.Rows.Clear();
            foreach (var row in rows)
            {
                int i = grid.Rows.Add(props.Select(p => Get(p, row)).ToArray());
                grid.Rows[i].Tag = row;
            }
        }

        /// <summary>A text of every shown value of the rows, to tell whether they changed.</summary>
        public static string Signature(Type rowType, IEnumerable<object> rows)
        {
            var props = Columns(rowType, null);
            return string.Join("\n", rows.Select(r => string.Join("|", props.Select(p => Convert.ToString(Get(p, r))))));
        }

        private static object Get(System.Reflection.PropertyInfo p, object row)
        {
            try { return p.GetValue(row, null); }
            catch { return null; }
        }
    }
}
