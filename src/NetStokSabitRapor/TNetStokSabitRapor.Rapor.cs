/*
 * Builds a parameterized stock query from the page's range boxes and balance choice, and reads
 * every row into an array of TStokSabitKolonlar. Both the rows and a column layout are then handed
 * to nroStokSabit. The static constructor makes the unit type's static setup run first.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;

namespace NetStokSabitRapor
{
	public partial class TNetStokSabitRapor
	{
		/// <summary>
		/// The stocks within the group code and code 1..5 ranges, with their balance over every depot
		/// (STOKPH) and their sales price; cmbBakiye 1 keeps those with a balance above 0, 2 the others.
		/// </summary>
		protected void StokSabitReportInit()
		{
			int i;
			RaporKolonlar.TStokSabitKolonlar[] StokSabitSatirlari = null;
			NetOpenX.NetRS rsStokSabit;
			string Sql, Bakiye;
			ArrayList Degerler = new ArrayList();
			string[] Kolonlar = { "GRUP_KODU", "KOD_1", "KOD_2", "KOD_3", "KOD_4", "KOD_5" };
			TextBox[] Baslar = { txtBasGrupKodu, txtBasKod1, txtBasKod2, txtBasKod3, txtBasKod4, txtBasKod5 };
			TextBox[] Bitler = { txtBitGrupKodu, txtBitKod1, txtBitKod2, txtBitKod3, txtBitKod4, txtBitKod5 };
			short TutarOndalikSayisi = NetWebStruc.TutarOndalik;
			short MiktarOndalikSayisi = NetWebStruc.MiktarOndalik;
			// COALESCE makes a stock with no STOKPH rows count as balance 0, so cmbBakiye 2 keeps
			// it and 1 drops it. The same subquery is selected as BAKIYE and reused in the filter.
			Bakiye = "(SELECT COALESCE(SUM(STOKPH.TOP_GIRIS_MIK - STOKPH.TOP_CIKIS_MIK), 0) FROM STOKPH WHERE STOKPH.STOK_KODU = STSABIT.STOK_KODU)";
			Sql = "SELECT STOK_KODU, STOK_ADI, SATIS_FIAT1, " + Bakiye + " BAKIYE FROM STSABIT WHERE STOK_KODU IS NOT NULL ";
			// Each range bound that is filled in becomes the next parameter.
			for (i = 0; i < Kolonlar.Length; i++)
			{
				if (Baslar[i].Text.CompareTo("") > 0)
				{
					// Example: if only txtBasKod1 "X" and txtBitKod2 "Y" are filled, the query
					// gets "AND KOD_1 >= @p0 AND KOD_2 <= @p1 " and Degerler is ["X", "Y"]. The
					// number in each name therefore always equals the value's place in Degerler.
					Sql += "AND " + Kolonlar[i] + " >= @p" + Degerler.Count + " ";
					Degerler.Add(Baslar[i].Text);
				}
				if (Bitler[i].Text.CompareTo("") > 0)
				{
					Sql += "AND " + Kolonlar[i] + " <= @p" + Degerler.Count + " ";
					Degerler.Add(Bitler[i].Text);
				}
			}
			if (cmbBakiye.SelectedIndex == 1)
				Sql += "AND " + Bakiye + " > 0 ";
			else if (cmbBakiye.SelectedIndex == 2)
				Sql += "AND " + Bakiye + " <= 0 ";
			Sql += DalraRoLib.Units.DalraRoLib.KulKisitCumle("STSABIT", "STOK_KODU", 0, Session["StokCariKisit"] as Hashtable);
			Sql += " ORDER BY STOK_KODU";
			rsStokSabit = Krnl.yeniNetRS(Srkt);
			rsStokSabit.Ac(Sql, Degerler.ToArray());
			i = 0;
			while (!(rsStokSabit.EOF))
			{
				i = i + 1;
				// The array grows by one per row. With no rows it stays null, so DataSource gets
				// null and KayitVarMi below is false.
				Array.Resize(ref StokSabitSatirlari, i);
				StokSabitSatirlari[i-1] = new RaporKolonlar.TStokSabitKolonlar();
				StokSabitSatirlari[i-1].StokKodu = rsStokSabit.FieldByName("STOK_KODU").AsString;
				StokSabitSatirlari[i-1].StokAdi = rsStokSabit.FieldByName("STOK_ADI").AsString;
				StokSabitSatirlari[i-1].Bakiye = rsStokSabit.FieldByName("BAKIYE").AsFloat;
				StokSabitSatirlari[i-1].SonFiyat = rsStokSabit.FieldByName("SATIS_FIAT1").AsFloat;
				rsStokSabit.SonrakiK();
			}
			rsStokSabit.Kapat();
			nroStokSabit.DataSource = StokSabitSatirlari;
			RaporKolonlar.TRapor ReportFormatLocal = new RaporKolonlar.TRapor();
			ReportFormatLocal.RaporKolonIsimleri = new string[] { "StokKodu", "StokAdi", "Bakiye", "SonFiyat" };
			// The two text columns get -1; balance and price get the quantity and amount decimal
			// counts from NetWebStruc.
			ReportFormatLocal.RaporKolonFormati = new int[] { -1, -1, MiktarOndalikSayisi, TutarOndalikSayisi };
			ReportFormatLocal.ToplanacakKolonIsimleri = new string[] { "Bakiye" };
			ReportFormatLocal.ToplanacakKolonFormati = new int[] { MiktarOndalikSayisi };
			ReportFormatLocal.RaporBaslik = "Stok Sabit Raporu";
			ReportFormatLocal.KayitVarMi = i > 0;
			nroStokSabit.ReportFormat = ReportFormatLocal;
		}

		static TNetStokSabitRapor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetStokSabitRapor.Units.NetStokSabitRapor).TypeHandle);
		}
	}
}
