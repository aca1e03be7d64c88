using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// The user's own statement and transfer file format of a banking system: the transfer
    /// (PrzepiszParametry's first) and statement (second) format definitions, handed back in
    /// FormatPrzelewow / FormatWyciagow.
    /// </summary>
    public class frm_FormatUzytkownikaNowy : Form
    {
        private readonly TextBox txt_Przelewy = new TextBox { Multiline = true, Dock = DockStyle.Top, Height = 150, Name = "txt_Przelewy" };
        private readonly TextBox txt_Wyciagi = new TextBox { Multiline = true, Dock = DockStyle.Top, Height = 150, Name = "txt_Wyciagi" };
        private readonly Button cmd_OK = new Button { Text = "&OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Name = "cmd_OK" };
        public string FormatPrzelewow = "";
        public string FormatWyciagow = "";

        public frm_FormatUzytkownikaNowy(int idSystemu)
        {
            Text = "Format użytkownika...";
            ClientSize = new System.Drawing.Size(500, 340);
            Controls.AddRange(new Control[] { cmd_OK, txt_Wyciagi, new Label { Text = "Format wyciągów:", Dock = DockStyle.Top }, txt_Przelewy, new Label { Text = "Format przelewów:", Dock = DockStyle.Top } });
            AcceptButton = cmd_OK;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += (s, e) => { FormatPrzelewow = txt_Przelewy.Text; FormatWyciagow = txt_Wyciagi.Text; };
        }

        public void PrzepiszParametry(string sPrzelewy, string sWyciagi)
        {
            txt_Przelewy.Text = sPrzelewy;
            txt_Wyciagi.Text = sWyciagi;
        }
    }
}
