/*
 * Starts a Windows Forms app behind a command-line password check, scrapes price tables from web
 * pages with HtmlAgilityPack into item lists, and writes those lists to timestamped XML files and
 * to Visual FoxPro tables in the application folder. The lists from ReadPage fit SetLog and
 * SetItemsToDb, and the lists from ReadPage2 fit SetLog2 and SetItemsToDb2. GetItemsFromDb reads
 * back the table that SetItemsToDb fills. All file and database paths come from the same AppDomain
 * folder, so the log folders and the tables sit beside the program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.Xml.Linq;
using HtmlAgilityPack;

namespace WebPageReader
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The login form runs unless the first argument equals Pass; if the Pass setting is
            // missing it is null, and no argument equals null, so the login form always runs.
            if (!args.Any() || args[0] != GlobalVariables.Pass)
            {
                Application.Run(new frmLogin());
            }
            else
            {
                // WorkType is set only on this path, so other code can tell a start that skipped
                // the login form.
                GlobalVariables.WorkType = 1;
                int Type = 1;
                // The second argument is read only when exactly two arguments are given; with
                // three or more it is ignored and Type stays 1.
                if (args.Length == 2)
                {
                    // TryParse writes 0 on failure, so the ternary restores the default: "2" gives
                    // 2, "x" gives 1.
                    Type = int.TryParse(args[1], out Type) ? Type : 1;
                }
                Application.Run(new frmMain(Type));
            }

        }
    }

    public class Utils
    {
        /// <summary>
        /// Serializes the items as Items/Item elements and saves them under a Log folder; any
        /// exception is printed to the console and swallowed, so the caller never sees a failure.
        /// </summary>
        public static void SetLog(List<Model.Item> items)
        {
            try
            {
                XDocument doc = new XDocument();

                XElement element = new XElement("Items");

                foreach (var item in items)
                {
                    XElement element2 = new XElement("Item");
                    element2.Add(new XElement("Firma", item.Firma));
                    element2.Add(new XElement("GrupAdi", item.GrupAdi));
                    element2.Add(new XElement("Cap", item.Cap));
                    element2.Add(new XElement("Standart", item.Standart));
                    // The "F" format with the tr-TR culture gives two decimals, a comma separator
                    // and no grouping: 1234.5 becomes "1234,50".
                    element2.Add(new XElement("Fiyat", item.Fiyat.ToString("F", new System.Globalization.CultureInfo("tr-Tr"))));
                    element.Add(element2);
                }

                doc.Add(element);
                AppDomain root = AppDomain.CurrentDomain;
                // RelativeSearchPath is used when set, otherwise the base directory; the database
                // methods resolve the same folder.
                string path = root.RelativeSearchPath ?? root.BaseDirectory;
                path = System.IO.Path.Combine(path, "Log");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // The name comes from the current time to the second, so a second call within the
                // same second reuses it and replaces the earlier file.
                string filename = System.IO.Path.Combine(path, string.Format("{0:yyyy-dd-MM-HH-mm-ss}.xml", DateTime.Now));
                System.IO.File.WriteAllText(filename, string.Empty);
                doc.Save(filename);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
            }
        }
        /// <summary>
        /// Same steps as SetLog for Item2 lists, saved under a Log2 folder; the values are written
        /// without any formatting.
        /// </summary>
        public static void SetLog2(List<Model.Item2> items)
        {
            try
            {
                XDocument doc = new XDocument();

                XElement element = new XElement("Items");

                foreach (var item in items)
                {
                    XElement element2 = new XElement("Item");
                    element2.Add(new XElement("Bolge", item.Bolge));
                    element2.Add(new XElement("Kalin", item.Kalin));
                    element2.Add(new XElement("Ince", item.Ince));
                    element2.Add(new XElement("Tarih", item.Tarih));
                    element.Add(element2);
                }

                doc.Add(element);
                AppDomain root = AppDomain.CurrentDomain;
                string path = root.RelativeSearchPath ?? root.BaseDirectory;
                path = System.IO.Path.Combine(path, "Log2");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                string filename = System.IO.Path.Combine(path, string.Format("{0:yyyy-dd-MM-HH-mm-ss}.xml", DateTime.Now));
                System.IO.File.WriteAllText(filename, string.Empty);
                doc.Save(filename);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
            }
        }
        /// <summary>
        /// Inserts each item as one row into demirfiyatlari2, with the current time as islemtarih.
        /// There is no transaction: if a conversion or insert throws, the exception reaches the
        /// caller and the rows already inserted stay.
        /// </summary>
        public static void SetItemsToDb2(List<Model.Item2> items)
        {
            AppDomain root = AppDomain.CurrentDomain;
            string path = root.RelativeSearchPath ?? root.BaseDirectory;
            using (System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(
            @"Provider=VFPOLEDB.1;" + "Data Source=" + path))
            {
                connection.Open();
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    foreach (var item in items)
                    {
                        // OLE DB binds ? placeholders by position, not by name, so the
                        // AddWithValue calls must follow the column list order.
                        using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(
                            "insert into demirfiyatlari2 ( islemtarih, bolge, kalin, ince, tarih ) " +
                            "values ( ?, ?, ?, ?, ? )"
                            , connection))
                        {
                            cmd.Parameters.AddWithValue("parmSlot1", DateTime.Now);
                            cmd.Parameters.AddWithValue("parmSlot2", item.Bolge);
                            // Convert.ToDecimal and Convert.ToDateTime parse with the current
                            // culture, so the scraped text must match it, or a FormatException
                            // ends the loop.
                            cmd.Parameters.AddWithValue("parmSlot3", Convert.ToDecimal(item.Kalin));
                            cmd.Parameters.AddWithValue("parmSlot4", Convert.ToDecimal(item.Ince));
                            cmd.Parameters.AddWithValue("parmSlot5", Convert.ToDateTime(item.Tarih));
                            cmd.ExecuteNonQuery();
                        }
                    }
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// Inserts each Item as one row into demirfiyatlari, storing the insertion time in the
        /// tarih column; as in SetItemsToDb2, a failure stops the loop and keeps the earlier rows.
        /// </summary>
        public static void SetItemsToDb(List<Model.Item> items)
        {
            AppDomain root = AppDomain.CurrentDomain;
            string path = root.RelativeSearchPath ?? root.BaseDirectory;
            using (System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(
            @"Provider=VFPOLEDB.1;" + "Data Source=" + path))
            {
                connection.Open();
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    foreach (var item in items)
                    {
                        using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(
                            "insert into demirfiyatlari ( tarih, firma, cap, standart,fiyat ,GRUPADI) " +
                            "values ( ?, ?, ?, ?, ? , ? )"
                            , connection))
                        {
                            // The parameter order matches the column list: tarih, firma, cap,
                            // standart, fiyat, GRUPADI.
                            cmd.Parameters.AddWithValue("parmSlot1", DateTime.Now);
                            cmd.Parameters.AddWithValue("parmSlot2", item.Firma);
                            cmd.Parameters.AddWithValue("parmSlot3", item.Cap);
                            cmd.Parameters.AddWithValue("parmSlot4", item.Standart);
                            cmd.Parameters.AddWithValue("parmSlot5", item.Fiyat);
                            cmd.Parameters.AddWithValue("parmSlot6", item.GrupAdi);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// Loads every row of demirfiyatlari into a new DataTable; a failing Open throws before
        /// anything is filled.
        /// </summary>
        public static System.Data.DataTable GetItemsFromDb()
        {
            AppDomain root = AppDomain.CurrentDomain;
            string path = root.RelativeSearchPath ?? root.BaseDirectory;
            System.Data.DataTable datatable = new System.Data.DataTable();
            using (System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(
            @"Provider=VFPOLEDB.1;" + "Data Source=" + path))
            {
                connection.Open();
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    using (System.Data.OleDb.OleDbCommand com = new System.Data.OleDb.OleDbCommand("select * from demirfiyatlari", connection))
                    using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(com))
                    {
                        da.Fill(datatable);
                        connection.Close();
                    }
                }
            }
            return datatable;
        }
    }

    public class WebPageReader
    {
        /// <summary>
        /// Loads the page and walks every table under html/body/form, including nested ones,
        /// skipping the first. Within a table, a row with one cell and a div sets the group name
        /// for the data rows after it. That name starts empty for each table, so rows before any
        /// group row get an empty GrupAdi. Data rows need at least three cells, each holding
        /// div/span; if one is missing, ElementAt or the null Element result throws.
        /// </summary>
        public static List<Model.Item> ReadPage(string link, string firma = "icdas")
        {
            var web = new HtmlWeb();
            List<Model.Item> items = new List<Model.Item>();
            var document = web.Load(link);
            int count = 0;
            // Element returns null when a tag is absent, so a page without html/body/form throws a
            // NullReferenceException here.
            foreach (var table in document.DocumentNode.Element("html").Element("body").Element("form").Descendants("table"))
            {
                count++;
                string GrupAdi = string.Empty;
                if (count > 1)
                {
                    foreach (var row in table.Descendants("tr"))
                    {
                        // A data row has more than one cell and lacks the given bgcolor attribute
                        // value; a row that fails this test can still be a group row.
                        if (row.Elements("td").Count() > 1 && !row.Attributes.Any(v => v.Name == "bgcolor" && v.Value == "#507CD1"))
                        {
                            decimal tempFiyat;
                            // The price is parsed with NumberStyles.Any in tr-TR, so "1.234,50"
                            // becomes 1234.50; text that cannot be parsed becomes 0 instead of
                            // throwing.
                            var fiyat = decimal.TryParse(HttpUtility.HtmlDecode(row.Elements("td").ElementAt(2).Element("div").Element("span").InnerText).Trim(), System.Globalization.NumberStyles.Any, new System.Globalization.CultureInfo("tr-Tr"), out tempFiyat) ? tempFiyat : 0;
                            items.Add(new Model.Item()
                            {
                                GrupAdi = GrupAdi,
                                Cap = HttpUtility.HtmlDecode(row.Elements("td").ElementAt(0).Element("div").Element("span").InnerText.Trim()).Trim(),
                                Standart = HttpUtility.HtmlDecode(row.Elements("td").ElementAt(1).Element("div").Element("span").InnerText.Trim()).Trim(),
                                Fiyat = fiyat,
                                Firma = firma
                            });
                            // The continue stops a data row from also being checked as a group
                            // row.
                            continue;
                        }
                        if (row.Descendants("div").Any() && row.Elements("td").Count() == 1)
                        {
                            // Only the first div's text is used, so nested divs after it are
                            // ignored.
                            GrupAdi = row.Descendants("div").ElementAt(0).InnerText.Trim();
                        }
                    }
                }
            }
                return items;
        }
        /// <summary>
        /// Finds the table by its id attribute and maps each row after the first to an Item2: the
        /// first th gives Bolge, the spans in the first two cells give Kalin and Ince, and the
        /// third cell gives Tarih. Values are HTML-decoded but not trimmed.
        /// </summary>
        public static List<Model.Item2> ReadPage2(string link, string firma = "icdas")
        {
            var web = new HtmlWeb();
            List<Model.Item2> items = new List<Model.Item2>();
            var document = web.Load(link);
            int count = 0;
            // FirstOrDefault returns null when no table has that id, and calling Descendants on it
            // then throws a NullReferenceException.
            foreach (var row in document.DocumentNode.Descendants("table").FirstOrDefault(x => x.Attributes.Any(a => a.Name == "id" && a.Value == "ctl00_ContentPlaceHolder1_GridViewBolgeFiyatlar")).Descendants("tr"))
            {
                count++;
                var item = new Model.Item2();
                // The first row is skipped; its Item2 is built but never added.
                if (count > 1)
                {
                    item.Bolge = HttpUtility.HtmlDecode(row.Elements("th").ElementAt(0).InnerText);
                    item.Kalin = HttpUtility.HtmlDecode(row.Elements("td").ElementAt(0).Element("span").InnerText);
                    item.Ince = HttpUtility.HtmlDecode(row.Elements("td").ElementAt(1).Element("span").InnerText);
                    item.Tarih = HttpUtility.HtmlDecode(row.Elements("td").ElementAt(2).InnerText);
                    items.Add(item);
                }
            }
            return items;
        }
    }
}
