// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel cannot run here.
// It holds only the members that InsuranceManaForm.SaveResult calls. The cells keep what was set,
// and Workbook.SaveAs writes them to the file as text, one line a row, cells separated by tabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlExcel7 }

    public enum XlSaveAsAccessMode { xlNoChange }

    /// <summary>The application; as in the interop assembly, callers name it Application.</summary>
    public class _Application
    {
        private readonly Workbooks workbooks;

        public _Application()
        {
            workbooks = new Workbooks(this);
            ActiveWindow = new Window();
        }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool AlertBeforeOverwriting { get; set; }
        public Application Application { get { return (Application)this; } }
        public Workbooks Workbooks { get { return workbooks; } }
        public Window ActiveWindow { get; private set; }
        internal Workbook ActiveWorkbook { get; set; }

        /// <summary>The cells of the active workbook's first sheet.</summary>
        public Range Cells
        {
            get { return new Range((Worksheet)ActiveWorkbook.Worksheets[1]); }
        }

        /// <summary>
        /// Only drops the active workbook in this stub, whereas Excel's Quit ends the Excel
        /// application.
        /// </summary>
        public void Quit()
        {
            ActiveWorkbook = null;
        }
    }

    public class Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly _Application application;

        internal Workbooks(_Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Template is ignored and the new workbook replaces the active one in this stub, whereas
        /// Excel's Add can base the workbook on a template and keeps the earlier workbooks open.
        /// </summary>
        public Workbook Add(object Template)
        {
            application.ActiveWorkbook = new Workbook(new Worksheet(application.Application));
            return application.ActiveWorkbook;
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Sheets(Worksheet first)
        {
            sheets.Add(first);
        }

        public object this[object Index]
        {
            get { return sheets[Convert.ToInt32(Index) - 1]; }
        }
    }

    public class Workbook
    {
        private readonly Worksheet sheet;

        internal Workbook(Worksheet sheet)
        {
            this.sheet = sheet;
            Worksheets = new Sheets(sheet);
        }

        public Sheets Worksheets { get; private set; }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            File.WriteAllText(Filename.ToString(), sheet.ToText(), Encoding.UTF8);
        }

        /// <summary>
        /// Does nothing in this stub, whereas Excel's Close closes the workbook and, when
        /// SaveChanges is true, saves it.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Worksheet
    {
        private readonly SortedDictionary<int, SortedDictionary<int, object>> rows =
            new SortedDictionary<int, SortedDictionary<int, object>>();

        internal Worksheet(Application application)
        {
            Application = application;
        }

        public Application Application { get; private set; }

        internal void SetValue(int row, int column, object value)
        {
            if (!rows.ContainsKey(row))
            {
                rows[row] = new SortedDictionary<int, object>();
            }
            // As in Excel, a leading apostrophe only marks the value as text.
            string text = value as string;
            rows[row][column] = text != null && text.StartsWith("'") ? text.Substring(1) : value;
        }

        internal string ToText()
        {
            int columns = rows.Values.SelectMany(r => r.Keys).DefaultIfEmpty(0).Max();
            StringBuilder text = new StringBuilder();
            for (int row = 1; row <= rows.Keys.DefaultIfEmpty(0).Max(); row++)
            {
                string[] cells = new string[columns];
                for (int column = 1; column <= columns; column++)
                {
                    object value;
                    cells[column - 1] = rows.ContainsKey(row) && rows[row].TryGetValue(column, out value)
                        ? Convert.ToString(value) : "";
                }
                text.Append(string.Join("\t", cells)).Append("\r\n");
            }
            return text.ToString();
        }
    }

    /// <summary>Cells of a sheet; their formatting is kept only in the object, as the saved text has none.</summary>
    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet)
        {
            this.sheet = sheet;
            Font = new Font();
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            // The getter gives a range over the whole sheet, not the single cell that Excel gives,
            // so Font.Bold or alignment set through it reaches no one cell.
            get { return new Range(sheet); }
            set { sheet.SetValue(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex), value); }
        }

        public object HorizontalAlignment { get; set; }
        public object RowHeight { get; set; }
        public Font Font { get; private set; }

        public Range EntireColumn
        {
            get { return this; }
        }

        /// <summary>
        /// Sizes nothing and returns true, whereas Excel's AutoFit changes the column widths.
        /// </summary>
        public object AutoFit()
        {
            return true;
        }
    }

    public class Font
    {
        public object Bold { get; set; }
    }

    public class Window
    {
        public int SplitRow { get; set; }
        public bool FreezePanes { get; set; }
    }
}
