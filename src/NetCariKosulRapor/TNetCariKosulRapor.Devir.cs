/*
 * Builds the opening carried-over balance row of a customer statement. A SUM query over the
 * statement rows dated before the chosen start date gives that balance. The balance then seeds the
 * running total that the statement loop keeps in the shared TEkstreBilgi record.
 */
using System;
using NetOpenX;

namespace NetCariKosulRapor
{
    public partial class TNetCariKosulRapor
    {
        /// <summary>
        /// Per-customer state carried through the statement loop: the current customer code, a
        /// reusable cursor for the carry-over query, the running balance, and a sequence number
        /// that keeps counting across customers.
        /// </summary>
        public class TEkstreBilgi
        {
            public string CariKod;
            public NetRS rsDevir;
            public double FBakiye;
            public double KayitNo;
        }
        /// <summary>
        /// Returns 0 when the start date box is empty, so the statement then starts from zero.
        /// Otherwise rows with BORC &gt; 0 add their amount and the rest subtract it; for example,
        /// debits 500 and credit 200 give 300. The record's rsDevir cursor is reused and closed on
        /// every call. FSQL is overwritten.
        /// </summary>
        private static double DevirHesapla(ref TEkstreBilgi Bilgi, TNetCariKosulRapor Self)
        {
            double Result = 0;
            if (!string.IsNullOrEmpty(Self.xdeBasTar.DisplayText))
            {
                Self.FSQL = "SELECT SUM(CASE WHEN BORC > 0 THEN OZELHESTUT ELSE -OZELHESTUT END) DEVIR " +
                    "FROM BELSALOR_CARIEXTRE WHERE CARI_KOD = " + DalraRoLib.Units.DalraRoLib.Trnk(Bilgi.CariKod) + " " + 
                    "AND TARIH < " + DalraRoLib.Units.DalraRoLib.Trnk(Self.Srkt.DateToDBStr(Self.xdeBasTar.SelectedDate));
                Bilgi.rsDevir.OpenByUniDirectional(Self.FSQL);
                if (!Bilgi.rsDevir.EOF)
                    Result = Bilgi.rsDevir.FieldByName("DEVIR").AsFloat;
                Bilgi.rsDevir.Kapat();
            }
            return Result;
        }
        private static void DevirSatiriEkle(TNetCariKosulRapor Self, ref TEkstreBilgi Bilgi)
        {
            Bilgi.FBakiye = DevirHesapla(ref Bilgi, Self);
            Self.DR = Self.DT.NewRow();
            Self.DR[0] = Self.rsReport.FieldByName("CARI_KOD").AsString + " - " + 
                Self.rsReport.FieldByName("CARI_ISIM").AsString;
            Self.DR[1] = System.DBNull.Value;
            Self.DR[2] = "Devreden";
            Self.DR[3] = "";
            Self.DR[4] = "";
            Self.DR[5] = "";
            Self.DR[6] = "";
            // For example, -150 gives 0 debit and 150 credit.
            if (Bilgi.FBakiye > 0)
            {
                Self.DR[7] = Bilgi.FBakiye;
                Self.DR[8] = 0;
            } else
            {
                Self.DR[7] = 0;
                Self.DR[8] = Math.Abs(Bilgi.FBakiye);
            }
            Self.DR[9] = Bilgi.FBakiye;
            Self.DR[10] = "";
            // -100 goes in Kayıt No where statement rows hold a record key. Sıra No takes the next
            // sequence number, so this row sorts ahead of the customer's transactions.
            Self.DR[11] = -100;
            Self.DR[12] = Bilgi.KayitNo;
            Bilgi.KayitNo++;
            Self.DT.Rows.Add(Self.DR);
        }
    }
}
