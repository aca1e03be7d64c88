/*
 * Dialog that collects a date range and a counterparty before a search. The constructor restores
 * the last used dates from the temporary INI keys DataMPP_OD and DataMPP_DO, and fills the combo
 * from fk.fk_kontrahenci. Clicking Wyszukaj copies the picker texts, the combo text and the
 * selected id into the public fields, sets Ret to 1 and saves the dates back to the same keys, so
 * the next opening starts from them. Callers check Ret: it is 0 after cancelling and 1 when the
 * fields hold a choice.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalveTec
{
    public class frm_WyszukiwaniePrzedzialDatKontrahent : Form
    {
        private Janus.Windows.EditControls.UIButton cmd_Find;

        private Janus.Windows.EditControls.UIButton cmd_Anuluj;

        private Label Lab_Od;

        public string DataOd;

        public string DataDo;

        public string Kontrahent;

        public string IdKH;

        private Label Lab_Do;

        private Janus.Windows.CalendarCombo.CalendarCombo txt_Od;

        private Janus.Windows.CalendarCombo.CalendarCombo txt_Do;

        private Label label1;

        private Janus.Windows.EditControls.UIComboBox cmb_KH;

        /// <summary>
        /// Stays 0 unless the search handler reaches its assignment; the cancel handler also sets
        /// it to 0.
        /// </summary>
        public int Ret = 0;

        private System.ComponentModel.IContainer components = null;

        public frm_WyszukiwaniePrzedzialDatKontrahent()
        {
            try
            {
                this.InitializeComponent();
                string OD = WelvaNex.CzytajINI_TEMP("DataMPP_OD");
                string DO = WelvaNex.CzytajINI_TEMP("DataMPP_DO");

                WelvaNex.CzytajINI_TEMP(this.DataDo);
                try
                {
                    // If either stored value fails to convert, both pickers fall back to today,
                    // even when the first one converted.
                    txt_Od.Value = Convert.ToDateTime(OD);
                    txt_Do.Value = Convert.ToDateTime(DO);

                }
                catch
                {
                    txt_Od.Value = DateTime.Now;
                    txt_Do.Value = DateTime.Now;

                }


                // A row whose pozycja is zero, negative or null gets id 0, so several
                // counterparties can share SelectedValue 0.
                DataTable dt = WelvaNex.DajTabele("select Aktywny,0 as MultiselectKH, case when pozycja > 0 then pozycja else 0 end  as  id, skrot,ulica, nazwa, miejscowosc as miasto, nip  as NIP from fk.fk_kontrahenci order by nazwa", "Kontrahenci", WelvaNex.BazaFKCnnStr);
                this.cmb_KH.ValueMember = "id";
                this.cmb_KH.DisplayMember = "nazwa";
                this.cmb_KH.DataSource = dt;
                cmb_KH.Focus();
            }
            catch (Exception er)
            {
                MessageBox.Show("Wystąpił błąd " + er.Message);
            }

        }

        private void cmd_Anuluj_Click(object sender, EventArgs e)
        {
            this.Ret = 0;
            this.Close();
        }

        private void cmd_Find_Click(object sender, EventArgs e)
        {

            try
            {
                this.DataOd = this.txt_Od.Text;
                this.DataDo = this.txt_Do.Text;
                this.Kontrahent = this.cmb_KH.Text;
                // If SelectedValue is null, ToString throws, and the empty catch skips Ret and the
                // INI writes.
                this.IdKH = this.cmb_KH.SelectedValue.ToString();
                
                Ret = 1;
                this.Close();


                // This runs after Close, which does not end the method, so the dates are still
                // saved for the next opening.
                WelvaNex.PiszINI_TEMP("DataMPP_OD", this.DataOd);
                WelvaNex.PiszINI_TEMP("DataMPP_DO", this.DataDo);

              
            }
            catch
            {           

            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof(frm_WyszukiwaniePrzedzialDatKontrahent));
            cmd_Find = new Janus.Windows.EditControls.UIButton();
            cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            Lab_Od = new System.Windows.Forms.Label();
            Lab_Do = new System.Windows.Forms.Label();
            txt_Od = new Janus.Windows.CalendarCombo.CalendarCombo();
            txt_Do = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label1 = new System.Windows.Forms.Label();
            cmb_KH = new Janus.Windows.EditControls.UIComboBox();
            SuspendLayout();

            cmd_Find.DialogResult = System.Windows.Forms.DialogResult.OK;
            cmd_Find.Location = new System.Drawing.Point(257, 57);
            cmd_Find.Name = "cmd_Find";
            cmd_Find.Size = new System.Drawing.Size(80, 24);
            cmd_Find.TabIndex = 2;
            cmd_Find.Text = "Wyszukaj";
            cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            cmd_Find.Click += new System.EventHandler(cmd_Find_Click);
            // 
            // cmd_Anuluj
            // 
            cmd_Anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmd_Anuluj.Location = new System.Drawing.Point(257, 84);
            cmd_Anuluj.Name = "cmd_Anuluj";
            cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            cmd_Anuluj.TabIndex = 3;
            cmd_Anuluj.Text = "Anuluj";
            cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            cmd_Anuluj.Click += new System.EventHandler(cmd_Anuluj_Click);
            // 
            // Lab_Od
            // 
            Lab_Od.Location = new System.Drawing.Point(17, 70);
            Lab_Od.Name = "Lab_Od";
            Lab_Od.Size = new System.Drawing.Size(54, 16);
            Lab_Od.TabIndex = 3;
            Lab_Od.Text = "Od dnia";
            // 
            // Lab_Do
            // 
            Lab_Do.Location = new System.Drawing.Point(158, 70);
            Lab_Do.Name = "Lab_Do";
            Lab_Do.Size = new System.Drawing.Size(54, 16);
            Lab_Do.TabIndex = 4;
            Lab_Do.Text = "Do dnia";
            // 
            // txt_Od
            // 
            this.txt_Od.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txt_Od.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Od.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            this.txt_Od.Location = new System.Drawing.Point(20, 87);
            this.txt_Od.Name = "txt_Od";
            this.txt_Od.Size = new System.Drawing.Size(97, 20);
            this.txt_Od.TabIndex = 1;
            this.txt_Od.TodayButtonText = "Dziś";
            this.txt_Od.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Od.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // txt_Do
            // 
            this.txt_Do.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txt_Do.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Do.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            this.txt_Do.Location = new System.Drawing.Point(146, 87);
            this.txt_Do.Name = "txt_Do";
            this.txt_Do.Size = new System.Drawing.Size(97, 20);
            this.txt_Do.TabIndex = 2;
            this.txt_Do.TodayButtonText = "Dziś";
            this.txt_Do.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Do.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(17, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Kontrahent";
            // 
            // cmb_KH
            // 
            this.cmb_KH.Location = new System.Drawing.Point(20, 26);
            this.cmb_KH.Name = "cmb_KH";
            this.cmb_KH.Size = new System.Drawing.Size(314, 20);
            this.cmb_KH.TabIndex = 0;
            // 
            // frm_WyszukiwaniePrzedzialDatKontrahent
            // 
            this.AcceptButton = cmd_Find;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = cmd_Anuluj;
            this.ClientSize = new System.Drawing.Size(346, 128);
            this.Controls.Add(this.cmb_KH);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Do);
            this.Controls.Add(this.txt_Od);
            this.Controls.Add(Lab_Do);
            this.Controls.Add(Lab_Od);
            this.Controls.Add(cmd_Anuluj);
            this.Controls.Add(cmd_Find);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(416, 200);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 107);
            this.Name = "frm_WyszukiwaniePrzedzialDatKontrahent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Okno wyszukiwania....";
            this.TopMost = true;
           
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
