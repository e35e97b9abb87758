// Stands in for Microsoft Excel, which cannot run here: it prints what Excel is asked to do.
using System;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class ApplicationClass
    {
        public bool DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
    }

    public class Workbooks
    {
        public Workbook Open(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("No workbook at " + path, path);
            }
            Console.WriteLine("Open " + path);
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
    }

    public class Sheets
    {
        /// <summary>
        /// Any name gives a new worksheet in this stub, unlike Excel, which fails for a sheet name
        /// the workbook lacks.
        /// </summary>
        public object this[object name] => new Worksheet(name + "");
    }

    public interface _Worksheet
    {
        void Activate();
    }

    public class Worksheet : _Worksheet
    {
        private readonly string name;

        public Worksheet(string name)
        {
            this.name = name;
        }

        public Range get_Range(string address)
        {
            return new Range(name + "!" + address);
        }

        public void Activate()
        {
            Console.WriteLine("Activate " + name);
        }
    }

    public class Range
    {
        private readonly string address;

        public Range(string address)
        {
            this.address = address;
        }

        public void set_Value(object type, object value)
        {
            Console.WriteLine(address + " = " + value);
        }
    }
}
