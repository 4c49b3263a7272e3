/*
 * Exercises the login and main forms in-process by setting text and clicking buttons in code, then
 * checking grid cells, the XML table files and the newest XML log. A class fixture runs a local
 * Python HTTP server for the whole class so the read buttons can fetch pages, and kills it
 * afterwards. Save tests compare row counts before and after, so rows left by earlier runs do not
 * matter.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace WebPageReader.Tests
{
    // Serves the stand-in pages of stubs/ on localhost:8765, as stubs/App.config names them.
    public class StubSunucu : IDisposable
    {
        private Process sunucu;

        public StubSunucu()
        {
            string stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs");
            sunucu = Process.Start(new ProcessStartInfo("python3", "-m http.server 8765 --bind 127.0.0.1 -d \"" + stubs + "\"") { UseShellExecute = false });
            // Polls the port up to 100 times, 100 ms apart, roughly ten seconds; if it never
            // answers, the constructor still returns without error.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 8765).Close();
                    return;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            sunucu.Kill();
        }
    }

    public class frmTests : IClassFixture<StubSunucu>
    {
        /// <summary>
        /// Shows the form first because PerformClick does nothing on a button that cannot be
        /// selected, which includes one on a hidden form; buttons are then clicked in the given
        /// order.
        /// </summary>
        private static DataGridView Tikla(Form frm, params string[] butonlar)
        {
            frm.Show();
            foreach (string buton in butonlar)
            {
                ((Button)frm.Controls[buton]).PerformClick();
            }
            return (DataGridView)frm.Controls["dataGridView1"];
        }

        private static string Dosya(string ad)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ad);
        }

        /// <summary>
        /// Returns the text of the most recently written .xml file in that folder under the output
        /// directory; Last throws if the folder holds none.
        /// </summary>
        private static string SonLog(string klasor)
        {
            return File.ReadAllText(new DirectoryInfo(Dosya(klasor)).GetFiles("*.xml").OrderBy(f => f.LastWriteTime).Last().FullName);
        }

        [Fact]
        public void Giris_YanlisSifredeKalir_DogruSifredeAnaFormuAcar()
        {
            frmLogin frm = new frmLogin();
            int mesaj = 0;
            // While the click waits in the message box, the timer keeps ticking every 300 ms and
            // closes each open form other than the login, counting each one it closes.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != frm).ToList())
                {
                    mesaj++;
                    f.Close();
                }
            };
            timer.Start();
            frm.Controls["txtSifre"].Text = "yanlis";
            Tikla(frm, "btnGiris");
            timer.Stop();
            Assert.Equal(1, mesaj);
            Assert.True(frm.Visible);

            // With the right password the login hides; closing the opened main form then closes,
            // and so disposes, the login through its FormClosed handler.
            frm.Controls["txtSifre"].Text = GlobalVariables.Pass;
            Tikla(frm, "btnGiris");
            Assert.False(frm.Visible);
            Application.OpenForms.OfType<frmMain>().Single().Close();
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void Oku_FirmaFiyatListesiniGosterir()
        {
            using (frmMain frm = new frmMain(1))
            {
                DataGridView grid = Tikla(frm, "btnOku");
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal("İnşaat Demiri", grid.Rows[0].Cells["GrupAdi"].Value);
                Assert.Equal(19250.50m, grid.Rows[0].Cells["Fiyat"].Value);
                Assert.Equal("Hasır Çelik", grid.Rows[3].Cells["GrupAdi"].Value);
                Assert.Equal(0m, grid.Rows[3].Cells["Fiyat"].Value);
            }
        }

        [Fact]
        public void Oku_BolgeFiyatlariniGosterir()
        {
            using (frmMain frm = new frmMain(2))
            {
                DataGridView grid = Tikla(frm, "btnOku");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("İç Anadolu", grid.Rows[2].Cells["Bolge"].Value);
                // Type 2 rows keep Kalin and Tarih as the page's text, while the saved table read
                // back in the automatic test holds a decimal and a DateTime.
                Assert.Equal("18.950,25", grid.Rows[2].Cells["Kalin"].Value);
                Assert.Equal("10.12.2026", grid.Rows[2].Cells["Tarih"].Value);
            }
        }

        [Fact]
        public void Kaydet_LogaVeTabloyaYazar_KayitlarGosterir()
        {
            int once = Utils.GetItemsFromDb().Rows.Count;
            using (frmMain frm = new frmMain(1))
            {
                DataTable kayitlar = (DataTable)Tikla(frm, "btnOku", "btnKaydet", "btnKayitlar").DataSource;
                Assert.Equal(once + 4, kayitlar.Rows.Count);
                DataRow son = kayitlar.Rows[once + 3];
                Assert.Equal("Hasır Çelik", son["GRUPADI"]);
                Assert.Equal("Q188", son["cap"]);
                Assert.Equal(0m, son["fiyat"]);
            }
            Assert.Contains("<Fiyat>19250,50</Fiyat>", SonLog("Log"));
        }

        [Fact]
        public void Otomatik_BolgeFiyatlariniOkurKaydederVeKapanir()
        {
            DataTable tablo = new DataTable();
            tablo.ReadXml(Dosya("demirfiyatlari2.xml"));
            int once = tablo.Rows.Count;
            // Shared static flag: 1 makes frmMain read, save and close itself when shown; the
            // finally puts it back to 0 for the other tests.
            GlobalVariables.WorkType = 1;
            try
            {
                frmMain frm = new frmMain(2);
                frm.Show();
                // Pumps messages for up to about five seconds, 100 rounds of 50 ms, until the
                // Shown handler has run and the form has closed itself.
                for (int i = 0; i < 100 && !frm.IsDisposed; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.True(frm.IsDisposed);
            }
            finally
            {
                GlobalVariables.WorkType = 0;
            }
            tablo = new DataTable();
            tablo.ReadXml(Dosya("demirfiyatlari2.xml"));
            Assert.Equal(once + 3, tablo.Rows.Count);
            Assert.Equal(18950.25m, tablo.Rows[once + 2]["kalin"]);
            Assert.Equal(new DateTime(2026, 12, 10), tablo.Rows[once + 2]["tarih"]);
            Assert.Contains("<Bolge>İç Anadolu</Bolge>", SonLog("Log2"));
        }
    }
}
