/*
 * Builds the SQL pieces for the map report and loads its province list. DegerAlani picks the value
 * column from a field-type number and a G flag. CariWhereCon and StokWhereCon turn the page's
 * filled-in range boxes into AND-joined conditions, followed by the user's restriction from
 * Session["StokCariKisit"]. HareketWhereCon gives the inclusive date range. SehirleriDoldur fills
 * a THaritaVerisi, passed by ref so the caller sees the new Count, with one zero-valued entry per
 * TR province with a code from 1 to 81. None of the fragments starts with WHERE, so the caller has
 * to add it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Security;
using System.Runtime.InteropServices;
using DalraRoLib;
using NetMainForm;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NetOpenX;
using Borland.Delphi;
using UNT_NetGuide;
using InternetLib;
using DevExpress.Web.ASPxDataControls;
using NetRaporOnsorgu;
using RaporKolonlar;
using TDalraRoLib = DalraRoLib.Units.DalraRoLib;
namespace NetHaritaRapor {
    /// <summary>The map report's figures: a row per province, and the row being filled.</summary>
    internal struct THaritaVerisi {
        /// <summary>
        /// SehirleriDoldur writes into this array by index and never grows it, so it must already
        /// have room for every province row the query returns; one row too many throws
        /// IndexOutOfRangeException.
        /// </summary>
        public RaporKolonlar.THaritaKolonlar[] RaporKolon;
        /// <summary>
        /// Number of filled entries in RaporKolon. SehirleriDoldur resets it to 0 and leaves it at
        /// the number of provinces read.
        /// </summary>
        public int Count;
    }

    public partial class TNetHaritaRapor {
        /// <summary>
        /// Maps SahaTip to a column name. For 0, 1, 2 and 5, GC equal to "G" picks the name with
        /// GIRIS, and any other GC, null included, picks the one with CIKIS. Cases 3, 4 and 6
        /// ignore GC, and any other SahaTip returns the literal "1". Example: DegerAlani(1, "C")
        /// gives "NETCIKISTUT".
        /// </summary>
        private static string DegerAlani(int SahaTip, string GC) {
            string Result = "1";
            switch (SahaTip) {
                case 0:
                    // String.Compare here is case-sensitive, so "g" does not count as "G" and
                    // selects the CIKIS column.
                    if (global::System.String.Compare(GC, "G") == 0) {
                        Result = "GIRISM";
                    } else {
                        Result = "CIKISM";
                    }
                    break;
                case 1:
                    if (global::System.String.Compare(GC, "G") == 0) {
                        Result = "NETGIRISTUT";
                    } else {
                        Result = "NETCIKISTUT";
                    }
                    break;
                case 2:
                    if (global::System.String.Compare(GC, "G") == 0) {
                        Result = "BRUTGIRISTUT";
                    } else {
                        Result = "BRUTCIKISTUT";
                    }
                    break;
                case 3:
                    Result = "ISKONTOTUT";
                    break;
                case 4:
                    Result = "STHAR_MALFISK";
                    break;
                case 5:
                    if (global::System.String.Compare(GC, "G") == 0) {
                        Result = "IKINCI_GIRIS_MIKTAR";
                    } else {
                        Result = "IKINCI_CIKIS_MIKTAR";
                    }
                    break;
                case 6:
                    Result = "IADEGIRISTUT";
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Builds the customer filter over alias CS from the group code and report code 1 and 2
        /// range boxes. String.Compare(text, "") &gt; 0 holds for any non-empty text, so each
        /// filled box adds one bound: the first without a leading AND, the rest with one. Example:
        /// txtBasGrupKodu "A" and txtBitRaporKodu1 "Z" give " CS.GRUP_KODU &gt;=" + Trnk("A") + "
        /// AND RAPOR_KODU1 &lt;=" + Trnk("Z"), then a line break and the restriction text.
        /// </summary>
        private static string CariWhereCon([In] TNetHaritaRapor Self) {
            bool FirstWhere = true;
            string Result = "";
            if (global::System.String.Compare(Self.txtBasGrupKodu.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " CS.GRUP_KODU >=" + TDalraRoLib.Trnk(Self.txtBasGrupKodu.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND CS.GRUP_KODU >=" + TDalraRoLib.Trnk(Self.txtBasGrupKodu.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBitGrupKodu.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " CS.GRUP_KODU <=" + TDalraRoLib.Trnk(Self.txtBitGrupKodu.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND CS.GRUP_KODU <=" + TDalraRoLib.Trnk(Self.txtBitGrupKodu.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBasRaporKodu1.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " RAPOR_KODU1 >=" + TDalraRoLib.Trnk(Self.txtBasRaporKodu1.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND RAPOR_KODU1 >=" + TDalraRoLib.Trnk(Self.txtBasRaporKodu1.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBitRaporKodu1.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " RAPOR_KODU1 <=" + TDalraRoLib.Trnk(Self.txtBitRaporKodu1.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND RAPOR_KODU1 <=" + TDalraRoLib.Trnk(Self.txtBitRaporKodu1.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBasRaporKodu2.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " RAPOR_KODU2 >=" + TDalraRoLib.Trnk(Self.txtBasRaporKodu2.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND RAPOR_KODU2 >=" + TDalraRoLib.Trnk(Self.txtBasRaporKodu2.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBitRaporKodu2.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " RAPOR_KODU2 <=" + TDalraRoLib.Trnk(Self.txtBitRaporKodu2.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND RAPOR_KODU2 <=" + TDalraRoLib.Trnk(Self.txtBitRaporKodu2.Text);
                }
            }
            // The CARI_KOD restriction always follows on a new line, even when no box was filled.
            // It is built from the Hashtable in Session["StokCariKisit"], which is null if the
            // entry is missing or of another type.
            Result += "\r\n" + TDalraRoLib.KulKisitCumle("CS", "CARI_KOD", 1, Self.Session["StokCariKisit"] as Hashtable);
            if (FirstWhere) //Iki kisit icin where bulunamadiysa en bastan soldan 3 karakter sil (AND icin)
            {
                // With no range given, Result is only the line break plus the restriction, so the
                // first AND found belongs to the restriction. Cutting it keeps the fragment from
                // opening with AND; a restriction without AND is left whole.
                int andPos = Result.IndexOf("AND", StringComparison.Ordinal);
                if (andPos >= 0) {
                    Result = Result.Remove(andPos, 3);
                }
            }
            return Result;
        }
        /// <summary>
        /// Same pattern as CariWhereCon, for stocks: bounds on STSABIT.GRUP_KODU, KOD_1 and KOD_2,
        /// then the STOK_KODU restriction. KulKisitCumle gets 0 here where the customer filter
        /// passes 1.
        /// </summary>
        private static string StokWhereCon([In] TNetHaritaRapor Self) {
            bool FirstWhere = true;
            string Result = "";
            if (global::System.String.Compare(Self.txtBasStokGrup.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " STSABIT.GRUP_KODU >=" + TDalraRoLib.Trnk(Self.txtBasStokGrup.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND STSABIT.GRUP_KODU >=" + TDalraRoLib.Trnk(Self.txtBasStokGrup.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBitStokGrup.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " STSABIT.GRUP_KODU <=" + TDalraRoLib.Trnk(Self.txtBitStokGrup.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND STSABIT.GRUP_KODU <=" + TDalraRoLib.Trnk(Self.txtBitStokGrup.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBasKod1.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " KOD_1 >=" + TDalraRoLib.Trnk(Self.txtBasKod1.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND KOD_1 >=" + TDalraRoLib.Trnk(Self.txtBasKod1.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBitKod1.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " KOD_1 <=" + TDalraRoLib.Trnk(Self.txtBitKod1.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND KOD_1 <=" + TDalraRoLib.Trnk(Self.txtBitKod1.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBasKod2.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " KOD_2 >=" + TDalraRoLib.Trnk(Self.txtBasKod2.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND KOD_2 >=" + TDalraRoLib.Trnk(Self.txtBasKod2.Text);
                }
            }
            if (global::System.String.Compare(Self.txtBitKod2.Text, "") > 0) {
                if (FirstWhere) {
                    Result += " KOD_2 <=" + TDalraRoLib.Trnk(Self.txtBitKod2.Text);
                    FirstWhere = false;
                } else {
                    Result += " AND KOD_2 <=" + TDalraRoLib.Trnk(Self.txtBitKod2.Text);
                }
            }
            Result += "\r\n" + TDalraRoLib.KulKisitCumle("STSABIT", "STOK_KODU", 0, Self.Session["StokCariKisit"] as Hashtable);
            if (FirstWhere) //Iki kisit icin where bulunamadiysa en bastan soldan 3 karakter sil (AND icin)
            {
                // As in CariWhereCon, only the restriction text can contain an AND at this point.
                int andPos = Result.IndexOf("AND", StringComparison.Ordinal);
                if (andPos >= 0) {
                    Result = Result.Remove(andPos, 3);
                }
            }
            return Result;
        }
        /// <summary>
        /// Both dates are always used, as an inclusive range on STHAR_TARIH. Each is turned into
        /// text by Srkt.DateToDBStr and then passed through Trnk. A start date after the end date
        /// simply matches no rows.
        /// </summary>
        private static string HareketWhereCon([In] TNetHaritaRapor Self) {
            string Result = " STOKCARIANALIZ.STHAR_TARIH >= " + TDalraRoLib.Trnk(Self.Srkt.DateToDBStr(Self.xdeBasTar.SelectedDate)) + " AND STOKCARIANALIZ.STHAR_TARIH <= " + TDalraRoLib.Trnk(Self.Srkt.DateToDBStr(Self.xdeBitTar.SelectedDate));
            return Result;
        }
        private static void SehirleriDoldur([In] ref THaritaVerisi iller, [In] TNetHaritaRapor Self) {
            // CAST to INT orders the codes by number, so 10 follows 9 instead of 1.
            var sehirTablosu = TDalraRoLib.DBTableName("NETSIS", "SEHIRSABIT") + " WHERE (ULKEKODU=" + TDalraRoLib.Trnk("TR") + ") AND (SEHIRKODU BETWEEN 1 AND 81) ORDER BY CAST(SEHIRKODU AS INT)";
            NetOpenX.NetRS rs = Self.Krnl.yeniNetRS(Self.Srkt);
            rs.Ac("SELECT SEHIRADI, SEHIRKODU FROM " + sehirTablosu);
            rs.IlkK();
            // Count restarts at 0, so a second call overwrites the earlier entries instead of
            // appending to them.
            iller.Count = 0;
            while (!rs.EOF) {
                iller.RaporKolon[iller.Count] = new RaporKolonlar.THaritaKolonlar();
                iller.RaporKolon[iller.Count].SehirAdi = rs.FieldByName("SEHIRADI").AsString;
                iller.RaporKolon[iller.Count].SehirKodu = rs.FieldByName("SEHIRKODU").AsString;
                // Every value starts at 0.0, so a province that gets no figures later keeps zero
                // rather than a leftover value.
                iller.RaporKolon[iller.Count].Deger = 0.0;
                iller.Count++;
                rs.SonrakiK();
            }
            rs.Kapat();
        }
    }
}
