/*
 * Holds a pair of strings for a list or combo box item.
 */
namespace TalveTec
{
    public class ListaCombo
    {
        string Nazwa1;
        string Nazwa2;

        public ListaCombo(string strNazwa1, string strNazwa2)
        {
            this.Nazwa1 = strNazwa1;
            this.Nazwa2 = strNazwa2;
        }

        public string Lista1
        {
            get { return Nazwa1; }
        }

        public string Lista2
        {
            get { return Nazwa2; }
        }
        /// <summary>
        /// Builds the displayed text, so "A" and "B" show as "A - B".
        /// </summary>
        public override string ToString()
        {
            return this.Lista1 + " - " + this.Lista2;
        }
    }
}
