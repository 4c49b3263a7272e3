/*
 * Checks the typed password against GlobalVariables.Pass, keeping this form on a mismatch;
 * otherwise hides it and opens frmMain in type 1, closing this form once frmMain closes.
 */
using System;
using System.Windows.Forms;

namespace WebPageReader
{
    public partial class frmLogin : Form
    {
        public frmLogin()
        {
            InitializeComponent();
        }

        private void btnGiris_Click(object sender, EventArgs e)
        {
            if (txtSifre.Text != GlobalVariables.Pass)
            {
                MessageBox.Show("Şifre hatalı");
                return;
            }
            Hide();
            frmMain frm = new frmMain(1);
            frm.FormClosed += (s, a) => Close();
            frm.Show();
        }
    }
}
