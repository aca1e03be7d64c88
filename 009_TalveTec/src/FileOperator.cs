/*
 * Static file helpers for a Windows Forms program: they check whether a file, a folder or a file's
 * parent folder exists, read a file's size, delete files, list files, pick temporary or first-free
 * numbered names, and write text files or an Excel XML workbook. Most checks catch every exception
 * and turn it into false, zero, null or DriveType.Unknown instead of throwing. Every text writer
 * first calls CzyKatalogPlikuIstnieje on the target, then overwrites the file, and reports success
 * by calling CzySciezkaIstnieje afterwards. A missing folder there, and a failed workbook save,
 * are shown to the user in a MessageBox. The class keeps no state.
 */
namespace TalveTec
{
  // klasa obsługi plików
  using System;
  using System.IO;
  using System.Text;
  using System.Windows.Forms;
  using System.Xml;
  using System.Runtime.InteropServices;
  using System.Reflection;
  using System.Resources;
    using System.Globalization;

  public class FileOperator
  {  
    //dll do wyciagniecia nazwy pliku TMP
    // managed stand-in of kernel32's GetTempFileName (missing under Mono), same naming and file creation
    static uint GetTempFileName
    (
      string lpPathName,
      string lpPrefixString,
      uint uUnique,
      [Out] StringBuilder lpTempFileName
    )
    {
      // With uUnique 0 the name takes the first 8 hex digits of a new GUID; otherwise uUnique is
      // written as at least four uppercase hex digits, e.g. prefix "tmp" with 255 gives
      // "tmp00FF.tmp" inside lpPathName.
      string s = Path.Combine(lpPathName, lpPrefixString + (uUnique == 0 ? Guid.NewGuid().ToString("N").Substring(0, 8) : uUnique.ToString("X4")) + ".tmp");
      // Only the GUID-based name creates the empty file at once, which claims the name; a
      // caller-given number produces a name without creating anything.
      if (uUnique == 0) File.Create(s).Dispose();
      lpTempFileName.Append(s);
      // Returns 1 on every path; problems such as an unwritable folder surface as exceptions from
      // File.Create instead.
      return 1;
    }

    public FileOperator()
    {
    }

    /// <summary>
    /// The overloads fill in defaults one by one: prefix "tmp", unique 0 (so a new GUID-based file
    /// is created) and the system temp folder from Path.GetTempPath.
    /// </summary>
    public static string GetTempFileName()
    {
      return FileOperator.GetTempFileName("tmp");
    }

    public static string GetTempFileName(string prefix)
    {
      return FileOperator.GetTempFileName(prefix, 0);
    }

    public static string GetTempFileName(string prefix, uint unique)
    {
      return FileOperator.GetTempFileName(prefix, unique, Path.GetTempPath());
    }

    public static string GetTempFileName(string prefix, uint unique, string basePath)
    {
      // 260 is only the starting capacity; Append grows the builder for longer paths.
      StringBuilder s = new StringBuilder(260);
      uint result = FileOperator.GetTempFileName(basePath, prefix, unique, s);
      if(result == 0)
      {
        throw new Exception("Win32 Error: " + Marshal.GetLastWin32Error().ToString());
      }

      return s.ToString();
    }
   // sprawdzenie istnienia sciezki
    public static bool CzySciezkaIstnieje( string sciezka )
    {
      bool Wynik = false;
      FileInfo fInf;
      try
      {
        fInf = new FileInfo(sciezka);
        // FileInfo.Exists is false for a directory, so only files count; a malformed or null path
        // throws in the constructor and also yields false.
        Wynik = fInf.Exists;
      }
      catch
      { Wynik = false; }
      return Wynik;
    }
   // rozmiar pliku
    public static long RozmiarPliku(string sciezka)
    {
      long Wynik = 0;
      FileInfo fInf;
      try
      {
        fInf = new FileInfo(sciezka);
        // Length throws for a missing file and the catch turns that into 0, so a missing file and
        // an empty one look the same to the caller.
        Wynik = fInf.Length;
      }
      catch
      {Wynik = 0;}
      return Wynik;
    }

    // usuniecie pliku
    public static bool UsunPlik( string sciezka )
    {
      try
      {
        FileInfo fInf = new FileInfo(sciezka);
        // Deleting a file that is not there does not throw, and other errors such as a locked or
        // read-only file are swallowed; the result comes only from the existence check afterwards,
        // so a path that never existed returns true.
        fInf.Delete();
      }
      catch
      {
      }
      return ! CzySciezkaIstnieje(sciezka);
    }

    // informacje o dysku
    public static DriveType DyskInfo( string sciezka )
    {
      DriveInfo dInfo;
      DriveType Wynik;
      try
      {
        // DriveInfo accepts a drive letter or root such as "C" or "C:\"; anything it rejects ends
        // as DriveType.Unknown.
        dInfo = new DriveInfo(sciezka);
        Wynik = dInfo.DriveType;
      }
      catch
      { Wynik = DriveType.Unknown; }
      return Wynik;
    }

    /// <summary>
    /// Builds an Excel XML spreadsheet from a template stored in resources and saves it to
    /// sFileName. Each RowsData row is read for ColNames.Length entries, with Formats supplying the
    /// type of each column, so both must be at least that long. Returns false when the template is
    /// empty or the save fails.
    /// </summary>
    public static bool MakeXlsDokument(string sFileName, int[] ColSzer, string[] Formats, string[] ColNames, string[][] RowsData)
    {
      bool Wynik = true;
      string txtXml = "";

      XmlTextWriter xmlWriter = null;

      ResourceManager res_man = new ResourceManager("TalveTec.ExcelDane", Assembly.GetExecutingAssembly());
      txtXml = res_man.GetString("XmlDok", CultureInfo.CurrentCulture);
      res_man.ReleaseAllResources();
      // An empty template aborts before any file is touched.
      if (txtXml == "") return false;
      // Tworzymy obiekt dokument
      XmlDocument XlsDoc = new XmlDocument();
      // Tworzymy strukturę
      XlsDoc.LoadXml(txtXml);
      // dodajemy "filtry" odnoścnie przestrzeni nazw

      XmlNamespaceManager NameSpaceMgr = new XmlNamespaceManager(XlsDoc.NameTable);
      // The "ss" prefix serves only the XPath query below; new nodes are created with the full
      // namespace URI.
      NameSpaceMgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

      // Pobranie węzła Table
      XmlNodeList TableList = null;
      // Looks two levels below the root, e.g. Workbook/Worksheet/Table; if the template has no
      // Table, all filling is skipped and the template is saved unchanged.
      TableList = XlsDoc.SelectNodes("/*/*/ss:Table", NameSpaceMgr);
      if (TableList.Count > 0)
      {
        // Only the first Table found receives the columns and rows.
        XmlNode Table = TableList[0];
        XmlAttribute Atrybut = null;
        // elementy dynamicznie tworzone
        XmlNode Kolumna = null, Wiersz = null, Komorka = null, Dane = null, TekstDanych = null;

        // ustalenie szerokości kolumn
        for (int j = 0; j < ColSzer.Length; j++)
        {
          // Columns go in before any row; e.g. ColSzer {80, 120} adds two Column elements with
          // AutoFit 0 and Widths 80 and 120.
          Kolumna = XlsDoc.CreateNode(XmlNodeType.Element, "", "Column", "urn:schemas-microsoft-com:office:spreadsheet");
          Atrybut = XlsDoc.CreateAttribute("AutoFit", "urn:schemas-microsoft-com:office:spreadsheet");
          Atrybut.Value = "0";
          Kolumna.Attributes.Append(Atrybut);
          Atrybut = XlsDoc.CreateAttribute("Width", "urn:schemas-microsoft-com:office:spreadsheet");
          Atrybut.Value = ColSzer[j].ToString();
          Kolumna.Attributes.Append(Atrybut);
          Table.AppendChild(Kolumna);
        }


        // nagłowek
        Wiersz = XlsDoc.CreateNode(XmlNodeType.Element, "", "Row", "urn:schemas-microsoft-com:office:spreadsheet");
        for (int i = 0; i < ColNames.Length; i++)
        {
          Komorka = XlsDoc.CreateNode(XmlNodeType.Element, "", "Cell", "urn:schemas-microsoft-com:office:spreadsheet");
          Atrybut = XlsDoc.CreateAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet");
          // Header cells use style s1 and are always typed String, while data cells below use s2.
          Atrybut.Value = "s1";
          Komorka.Attributes.Append(Atrybut);
          Dane = XlsDoc.CreateNode(XmlNodeType.Element, "", "Data", "urn:schemas-microsoft-com:office:spreadsheet");
          Atrybut = XlsDoc.CreateAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet");
          Atrybut.Value = "String";
          Dane.Attributes.Append(Atrybut);
          // For a text node the name and prefix passed here are ignored; only the Value set next
          // is written.
          TekstDanych = XlsDoc.CreateNode(XmlNodeType.Text, "ss", "Nowy wiersz", "urn:schemas-microsoft-com:office:spreadsheet");
          TekstDanych.Value = ColNames[i];
          Dane.AppendChild(TekstDanych);
          Komorka.AppendChild(Dane);
          Wiersz.AppendChild(Komorka);
        }
        Table.AppendChild(Wiersz);

        // dane
        for (int i = 0; i < (RowsData.GetLength(0)); i++)
        {
          Wiersz = XlsDoc.CreateNode(XmlNodeType.Element, "", "Row", "urn:schemas-microsoft-com:office:spreadsheet");
          for (int j = 0; j < ColNames.Length; j++)
          {
            Komorka = XlsDoc.CreateNode(XmlNodeType.Element, "", "Cell", "urn:schemas-microsoft-com:office:spreadsheet");
            Atrybut = XlsDoc.CreateAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet");
            Atrybut.Value = "s2";
            Komorka.Attributes.Append(Atrybut);
            Dane = XlsDoc.CreateNode(XmlNodeType.Element, "", "Data", "urn:schemas-microsoft-com:office:spreadsheet");
            Atrybut = XlsDoc.CreateAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet");
            // Formats[j] is copied straight into the ss:Type attribute, e.g. "String" or "Number",
            // for every cell of column j.
            Atrybut.Value = Formats[j];
            Dane.Attributes.Append(Atrybut);
            TekstDanych = XlsDoc.CreateNode(XmlNodeType.Text, "ss", "Nowy wiersz", "urn:schemas-microsoft-com:office:spreadsheet");
            TekstDanych.Value = RowsData[i][j];
            Dane.AppendChild(TekstDanych);
            Komorka.AppendChild(Dane);
            Wiersz.AppendChild(Komorka);
          }
          Table.AppendChild(Wiersz);
        }
      }
      // tworzenie i zapis do pliku
      try
      {
        // A null encoding makes XmlTextWriter write UTF-8, and an existing file is overwritten.
        xmlWriter = new XmlTextWriter(sFileName, null);
        xmlWriter.Formatting = Formatting.Indented;
        xmlWriter.Indentation = 3;
        XlsDoc.WriteTo(xmlWriter);
      }
      catch
      {
        Wynik = false;
        MessageBox.Show("Zapis danych do pliku " + sFileName + " nie powiódł się", "Eksport danych do MSExcel...", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        // The writer is null when its constructor threw, e.g. for a missing folder; otherwise
        // Flush and Close run after both success and failure.
        if (xmlWriter != null)
        {
          xmlWriter.Flush();
          xmlWriter.Close();
        }
      }
      return Wynik;
    }


    public static bool CzyKatalogPlikuIstnieje( string sciezka )
    {
      bool Wynik = false;
      FileInfo fInf;
      try
      {
        fInf = new FileInfo(sciezka);
        // DirectoryName is null for a drive root, which makes DirectoryInfo throw and the result
        // false.
        Wynik = CzyKatalogIstnieje(fInf.DirectoryName);
      }
      catch
      { Wynik = false; }
      return Wynik;
    }
    public static bool CzyKatalogIstnieje( string sciezka )
    {
      bool Wynik = false;
      DirectoryInfo dInfo;
      try
      {
        dInfo = new DirectoryInfo(sciezka);
        Wynik = dInfo.Exists;
        dInfo = null;
      }
      catch
      { Wynik = false; }
      return Wynik;
    }

    /// <summary>
    /// Returns null, not an empty array, when the folder is missing or cannot be read; with onlyTop
    /// false, subfolders are searched too and one failure anywhere discards the whole result.
    /// </summary>
    public static FileInfo[] GetFilesOfDirectory( string sciezka, string filtr, bool onlyTop )
    {
      DirectoryInfo dInfo;
      FileInfo[] Wynik;
      try
      {
        dInfo = new DirectoryInfo(sciezka);
        if (onlyTop)
          Wynik = dInfo.GetFiles(filtr, SearchOption.TopDirectoryOnly);
        else
          Wynik = dInfo.GetFiles(filtr, SearchOption.AllDirectories);
      }
      catch
      { Wynik = null; }
      return Wynik;
    }

    /// <summary>
    /// Counts up from 0 until a name is not taken, e.g. "raport" and "txt" with only raport0.txt
    /// present returns raport1.txt; the file itself is not created here.
    /// </summary>
    public static string FindFirstFreeFile( string sFile, string sExt )
    {
      bool Szukaj = true;
      int licznik = -1;
      while (Szukaj)
      {
        licznik++;
        FileInfo fInf = new FileInfo(sFile + licznik.ToString() + "." + sExt);
        Szukaj = fInf.Exists;
      }
      return sFile + licznik.ToString() + "." + sExt;
    }


    /// <summary>
    /// Each ZapiszPlikTekstowy overload writes only if the parent folder exists, overwrites any
    /// existing file, and returns whether the file exists afterwards, so a missing folder shows an
    /// error box and returns false.
    /// </summary>
    public static bool ZapiszPlikTekstowy(String sPath, String[] sDane)
    {
      if (CzyKatalogPlikuIstnieje(sPath))
      {
        // Encoding.Default is the platform's default encoding, so the written bytes depend on the
        // machine running the program.
        TextWriter tw = new StreamWriter(sPath, false, Encoding.Default);
        foreach (string el in sDane)
        {
          tw.WriteLine(el);
        }

        tw.Close();
        tw.Dispose();
      }
      else
      {
        MessageBox.Show("Zapis danych do pliku " + sPath + " nie był możliwy - ścieżka nie istnieje.", "Zapis paczki...", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return CzySciezkaIstnieje(sPath);
    }

    public static bool ZapiszPlikTekstowy(String sPath, String[] sDane, int StatusSB)
    {
      if (CzyKatalogPlikuIstnieje(sPath))
      {
        TextWriter tw = new StreamWriter(sPath, false, Encoding.Default);
        foreach (string el in sDane)
        {
          // Bit 0x2000 of StatusSB turns the line to upper case and then turns any "XXX" back to
          // "xxx", e.g. "ab xxx" becomes "AB xxx"; ToUpper follows the current culture.
          if ((StatusSB & 0x2000) > 0)
            tw.WriteLine(el.ToString().ToUpper().Replace("XXX","xxx"));
          else
            tw.WriteLine(el);
        }

        tw.Close();
        tw.Dispose();
      }
      else
      {
        MessageBox.Show("Zapis danych do pliku " + sPath + " nie był możliwy - ścieżka nie istnieje.", "Zapis paczki...", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return CzySciezkaIstnieje(sPath);
    }

    public static bool ZapiszPlikTekstowy(String sPath, String[] sDane, String sKodowanie)
    {
      if (CzyKatalogPlikuIstnieje(sPath))
      {
        // GetEncoding takes an encoding name such as "utf-8"; an unknown name throws
        // ArgumentException here, outside any catch.
        TextWriter tw = new StreamWriter(sPath, false, Encoding.GetEncoding(sKodowanie));
        foreach (string el in sDane)
        {
          tw.WriteLine(el);
        }

        tw.Close();
        tw.Dispose();
      }
      else
      {
        MessageBox.Show("Zapis danych do pliku " + sPath + " nie był możliwy - ścieżka nie istnieje.", "Zapis paczki...", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return CzySciezkaIstnieje(sPath);
    }

    public static bool ZapiszPlikTekstowy(String sPath, String[] sDane, String sKodowanie, int StatusSB)
    {
      // A null array takes the else branch too and shows the same missing-path message.
      if (CzyKatalogPlikuIstnieje(sPath) && (sDane != null))
      {
				TextWriter tw = new StreamWriter(sPath, false, Encoding.GetEncoding(sKodowanie));
				foreach (string el in sDane )
				{
					if ((StatusSB & 0x2000) > 0)
						tw.WriteLine(el.ToString().ToUpper().Replace("XXX", "xxx"));
					else
						tw.WriteLine(el);
				}

        tw.Close();
        tw.Dispose();
      }
      else
      {
        MessageBox.Show("Zapis danych do pliku " + sPath + " nie był możliwy - ścieżka nie istnieje.", "Zapis paczki...", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return CzySciezkaIstnieje(sPath);
    }

    public static bool ZapiszPlikTekstowy(String sPath, String sDane)
    {
      if (CzyKatalogPlikuIstnieje(sPath))
      {
        TextWriter tw = new StreamWriter(sPath, false, Encoding.Default);
        // WriteLine adds a line break after the single string.
        tw.WriteLine(sDane);

        tw.Close();
        tw.Dispose();
      }
      else
      {
        MessageBox.Show("Zapis danych do pliku " + sPath + " nie był możliwy - ścieżka nie istnieje.", "Zapis paczki...", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return CzySciezkaIstnieje(sPath);
    }

    public static bool ZapiszPlikTekstowy(String sPath, String sDane, int StatusSB)
    {
      if (CzyKatalogPlikuIstnieje(sPath))
      {
        TextWriter tw = new StreamWriter(sPath, false, Encoding.Default);
        // Same 0x2000 rule as the array overloads, applied to the whole string at once, so any
        // embedded line breaks pass through unchanged.
        if ((StatusSB & 0x2000) > 0)
          tw.WriteLine(sDane.ToUpper().Replace("XXX","xxx"));
        else
          tw.WriteLine(sDane);

        tw.Close();
        tw.Dispose();
      }
      else
      {
        MessageBox.Show("Zapis danych do pliku " + sPath + " nie był możliwy - ścieżka nie istnieje.", "Zapis paczki...", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return CzySciezkaIstnieje(sPath);
    }

  }

  }
