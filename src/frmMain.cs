/*
 * Reads a price page into the grid and saves it, choosing by the Type fixed at construction
 * between the Item path (Link, SetLog, SetItemsToDb) and the Item2 path (Link2, SetLog2,
 * SetItemsToDb2). Saving writes whatever list the last read stored, so it must follow a read;
 * before any read it passes the empty list created with the form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;

namespace WebPageReader
{
    public partial class frmMain : Form
    {
        private int Type;
        private List<Model.Item> items = new List<Model.Item>();
        private List<Model.Item2> items2 = new List<Model.Item2>();

        public frmMain(int Type)
        {
            InitializeComponent();
            this.Type = Type;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // When WorkType is 1 the form runs unattended on its first showing: read, save, then
            // close.
            if (GlobalVariables.WorkType == 1)
            {
                btnOku_Click(sender, e);
                btnKaydet_Click(sender, e);
                Close();
            }
        }

        private void btnOku_Click(object sender, EventArgs e)
        {
            if (Type == 1)
            {
                items = WebPageReader.ReadPage(ConfigurationManager.AppSettings["Link"]);
                dataGridView1.DataSource = items;
            }
            else
            {
                items2 = WebPageReader.ReadPage2(ConfigurationManager.AppSettings["Link2"]);
                dataGridView1.DataSource = items2;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            if (Type == 1)
            {
                Utils.SetLog(items);
                Utils.SetItemsToDb(items);
            }
            else
            {
                Utils.SetLog2(items2);
                Utils.SetItemsToDb2(items2);
            }
        }

        /// <summary>
        /// Ignores Type, so both paths show the same saved records.
        /// </summary>
        private void btnKayitlar_Click(object sender, EventArgs e)
        {
            dataGridView1.DataSource = Utils.GetItemsFromDb();
        }
    }
}
