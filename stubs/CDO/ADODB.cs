// Stand-in for the ADODB COM library's Stream (Windows-only, not served by any registry), as far
// as CDO.Message.GetStream's callers use it: a text buffer saved to a file.
using System;
using System.IO;
using System.Text;

namespace ADODB
{
    public enum SaveOptionsEnum
    {
        adSaveCreateNotExist = 1,
        adSaveCreateOverWrite = 2
    }

    public class Stream
    {
        private readonly StringBuilder tekst = new StringBuilder();

        public void WriteText(string data)
        {
            tekst.Append(data);
        }

        /// <summary>Writes the buffer as ASCII text; adSaveCreateNotExist refuses an existing file.</summary>
        public void SaveToFile(string fileName, SaveOptionsEnum options = SaveOptionsEnum.adSaveCreateNotExist)
        {
            if (options == SaveOptionsEnum.adSaveCreateNotExist && File.Exists(fileName))
                throw new IOException("File already exists: " + fileName);
            File.WriteAllText(fileName, tekst.ToString(), Encoding.ASCII);
        }
    }
}
