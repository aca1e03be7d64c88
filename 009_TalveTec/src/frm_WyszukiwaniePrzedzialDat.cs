/*
 * Shows a small window for choosing a single date or a date range, then passes the chosen dates to
 * a delegate supplied by the caller. The constructor stores the delegate and can hide one of the
 * two pickers. When the user confirms, the delegate is invoked by reflection with both picker
 * values and the form closes. If that call throws, the form does not close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using Janus.Windows.GridEX;


namespace TalveTec
{
	public class frm_WyszukiwaniePrzedzialDat : System.Windows.Forms.Form
	{
        private Janus.Windows.EditControls.UIButton cmd_Find;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        private System.Windows.Forms.Label Lab_Od;
        private System.Windows.Forms.Label Lab_Do;
        private Janus.Windows.CalendarCombo.CalendarCombo txt_Od;
        private Janus.Windows.CalendarCombo.CalendarCombo txt_Do;
		/// <summary>
		/// Stored as object and cast back to Delegate on confirm. Reflection passes it exactly two
		/// arguments, so the target method must take two parameters that accept the picker values.
		/// </summary>
		private object wywolanieZwrotne = null;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public enum E_RodzajDat
        {
            TylkoOd = 9001,
            TylkoDo = 9002,
            PrzedzialDat = 9003
        }

		public frm_WyszukiwaniePrzedzialDat(Delegate dDel,E_RodzajDat ERD)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			wywolanieZwrotne=dDel;
			
            // Both pickers start at the current moment. The one-argument constructor skips this
            // and keeps the values set in InitializeComponent.
            this.txt_Od.Value = DateTime.Now;
            this.txt_Do.Value = DateTime.Now;

            // Hiding a picker does not stop its value from being sent. With TylkoOd the callback
            // still receives the untouched end value as its second argument. PrzedzialDat hides
            // nothing.
            if (ERD == E_RodzajDat.TylkoOd)
            {
                Lab_Do.Visible = false;
                txt_Do.Visible = false;
            }
            if (ERD == E_RodzajDat.TylkoDo)
            {
                Lab_Od.Visible = false;
                txt_Od.Visible = false;
            }
		}

        public frm_WyszukiwaniePrzedzialDat(Delegate dDel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            wywolanieZwrotne = dDel;
        }

        #region private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        {
                Close();
        }
        #endregion
        #region private void cmd_Find_Click(object sender, System.EventArgs e)
        private void cmd_Find_Click(object sender, System.EventArgs e)
        {
            try
            {
                object[] Param = new object[2];
                Param[0] = txt_Od.Value;
                Param[1] = txt_Do.Value;
                Delegate d = (Delegate)wywolanieZwrotne;
                // Reflection wraps any exception from the target in TargetInvocationException. The
                // catch below handles it like any other failure, so Close is skipped.
                d.Method.Invoke(d.Target, Param);
                Close();
            }
            catch
            {
                // Resets the OK result that the Find button carries, so a modal dialog stays open
                // and the user can try again.
                DialogResult = DialogResult.None;
            }
        }
        #endregion

        #region protected override void Dispose( bool disposing )
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private void InitializeComponent()

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_WyszukiwaniePrzedzialDat));
            this.cmd_Find = new Janus.Windows.EditControls.UIButton();
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.Lab_Od = new System.Windows.Forms.Label();
            this.Lab_Do = new System.Windows.Forms.Label();
            this.txt_Od = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.txt_Do = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.SuspendLayout();
            // 
            // cmd_Find
            // 
            this.cmd_Find.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_Find.Location = new System.Drawing.Point(256, 8);
            this.cmd_Find.Name = "cmd_Find";
            this.cmd_Find.Size = new System.Drawing.Size(80, 24);
            this.cmd_Find.TabIndex = 2;
            this.cmd_Find.Text = "Wyszukaj";
            this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Outlook;
            this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_Anuluj.Location = new System.Drawing.Point(256, 35);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Anuluj.TabIndex = 3;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Outlook;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // Lab_Od
            // 
            this.Lab_Od.Location = new System.Drawing.Point(13, 19);
            this.Lab_Od.Name = "Lab_Od";
            this.Lab_Od.Size = new System.Drawing.Size(54, 16);
            this.Lab_Od.TabIndex = 3;
            this.Lab_Od.Text = "Od dnia";
            // 
            // Lab_Do
            // 
            this.Lab_Do.Location = new System.Drawing.Point(137, 19);
            this.Lab_Do.Name = "Lab_Do";
            this.Lab_Do.Size = new System.Drawing.Size(54, 16);
            this.Lab_Do.TabIndex = 4;
            this.Lab_Do.Text = "Do dnia";
            // 
            // txt_Od
            // 
            this.txt_Od.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            // 
            // 
            // 
            this.txt_Od.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Od.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txt_Od.DropDownCalendar.Name = "";
            this.txt_Od.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
            this.txt_Od.DropDownCalendar.TabIndex = 0;
            this.txt_Od.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            this.txt_Od.Location = new System.Drawing.Point(12, 38);
            this.txt_Od.Name = "txt_Od";
            this.txt_Od.Size = new System.Drawing.Size(97, 20);
            this.txt_Od.TabIndex = 0;
            this.txt_Od.TodayButtonText = "Dziś";
            this.txt_Od.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Od.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // txt_Do
            // 
            this.txt_Do.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            // 
            // 
            // 
            this.txt_Do.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Do.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txt_Do.DropDownCalendar.Name = "";
            this.txt_Do.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
            this.txt_Do.DropDownCalendar.TabIndex = 0;
            this.txt_Do.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            this.txt_Do.Location = new System.Drawing.Point(140, 38);
            this.txt_Do.Name = "txt_Do";
            this.txt_Do.Size = new System.Drawing.Size(97, 20);
            this.txt_Do.TabIndex = 1;
            this.txt_Do.TodayButtonText = "Dziś";
            this.txt_Do.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Do.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // frm_WyszukiwaniePrzedzialDat
            // 
            this.AcceptButton = this.cmd_Find;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new System.Drawing.Size(346, 71);
            this.Controls.Add(this.txt_Do);
            this.Controls.Add(this.txt_Od);
            this.Controls.Add(this.Lab_Do);
            this.Controls.Add(this.Lab_Od);
            this.Controls.Add(this.cmd_Anuluj);
            this.Controls.Add(this.cmd_Find);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(416, 107);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 107);
            this.Name = "frm_WyszukiwaniePrzedzialDat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Okno wyszukiwania....";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
	}
}
