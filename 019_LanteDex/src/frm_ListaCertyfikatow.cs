using System;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace LanteDex
{
   /// <summary>
   /// Lists certificates for signing and hands back the chosen row in RetRow; the row carries the
   /// certificate in its "UserData" column. Without arguments it lists CryptHelper.FindCertificates().
   /// </summary>
   public class frm_ListaCertyfikatow : Form
   {
      private readonly DataGridView grid = new DataGridView();
      private readonly DataTable certificates = new DataTable();

      public DataRowView RetRow { get; private set; }

      public frm_ListaCertyfikatow() : this(CryptHelper.FindCertificates())
      {
      }

      public frm_ListaCertyfikatow(X509Certificate2[] certs)
      {
         certificates.Columns.Add("Wystawiony dla", typeof(string));
         certificates.Columns.Add("Wystawca", typeof(string));
         certificates.Columns.Add("Ważny do", typeof(DateTime));
         certificates.Columns.Add("UserData", typeof(X509Certificate2));
         foreach (var cert in certs)
            certificates.Rows.Add(cert.GetNameInfo(X509NameType.SimpleName, false), cert.GetNameInfo(X509NameType.SimpleName, true), cert.NotAfter, cert);

         Text = "Wybierz certyfikat";
         Width = 640;
         Height = 320;
         StartPosition = FormStartPosition.CenterParent;

         grid.Dock = DockStyle.Fill;
         grid.ReadOnly = true;
         grid.AllowUserToAddRows = false;
         grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         grid.MultiSelect = false;
         grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
         grid.DataBindingComplete += (s, e) => grid.Columns["UserData"].Visible = false;
         grid.DataSource = certificates.DefaultView;
         grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };

         var ok = new Button { Text = "OK", Dock = DockStyle.Right, Width = 90 };
         var cancel = new Button { Text = "Anuluj", Dock = DockStyle.Right, Width = 90, DialogResult = DialogResult.Cancel };
         ok.Click += (s, e) => Choose();
         var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
         buttons.Controls.Add(ok);
         buttons.Controls.Add(cancel);

         Controls.Add(grid);
         Controls.Add(buttons);
         AcceptButton = ok;
         CancelButton = cancel;
      }

      private void Choose()
      {
         RetRow = grid.CurrentRow?.DataBoundItem as DataRowView;
         DialogResult = DialogResult.OK;
      }
   }
}
