using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace VCardFromCSV
{
    static class Program
    {
        /// <summary>
        /// Trial version: only the first 10 rows, vCard 2.1 and one file a contact.
        /// Nothing in the program buys or unlocks the full version.
        /// </summary>
        public static bool isDemo = true;
        public static bool isSingleVCF = false;
        public static string vcfVersion = "2.1";
        public static string OutputLocation;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: VCardFromCSV.exe contacts.csv");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateForm(args[0]));
        }

        /// <summary>
        /// The Convert Form on a CSV file: each header maps to the vCard field of the same name
        /// </summary>
        public static ConvertForm CreateForm(string csvFile)
        {
            ConvertForm frm = new ConvertForm();
            frm.MyDataTable = ReadCsv(csvFile);
            foreach (DataColumn col in frm.MyDataTable.Columns)
                frm.lstMapping.Add(new MappingClass { ExcelColumn = col.ColumnName, VCardColumn = col.ColumnName });
            return frm;
        }

        /// <summary>
        /// Reads a CSV file into a table; the first row holds the column names
        /// </summary>
        static DataTable ReadCsv(string csvFile)
        {
            DataTable table = new DataTable();
            using (TextFieldParser parser = new TextFieldParser(csvFile))
            {
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                if (!parser.EndOfData)
                    foreach (string header in parser.ReadFields())
                        table.Columns.Add(header);
                while (!parser.EndOfData)
                    table.Rows.Add(parser.ReadFields());
            }
            return table;
        }
    }
}
