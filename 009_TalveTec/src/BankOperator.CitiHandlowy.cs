/*
 * Stores either a directory, currency and package id, through the first constructor, or a single
 * file path, through the second; whichever constructor runs, the fields it does not set keep their
 * empty-string or zero defaults.
 */
using System;

namespace TalveTec {
    partial class BankOperator {
        internal partial class CitiHandlowy {
            private const String sFileName = "CI";
            private const String sFileExtPLN = "PLI";
            private const String sFileExtWAL = "PLA";
            private String sKatalog = "";
            private String sWaluta = "";
            private String sPlik = "";
            private long lIdPaczki = 0;

            public CitiHandlowy(String Katalog, String Waluta, long IdPaczki) {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }
            public CitiHandlowy(String splik) {
                sPlik = splik;
            }
        }
    }
}
