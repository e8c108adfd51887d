/*
 * Store-order helpers that query the database through NetRS record sets. Each builds SQL text with
 * Trnk around every value and reads the result fields by name. PehFiyatGetir loads a stock's
 * price, three discounts and currency type for a date and price group. OtomatikKalemEkle copies a
 * branch's preset lines into an order document. System, Classes and DalraRoLib are initialized
 * before InitializeUnit.
 */
namespace MagazaLib.Units
{
	using Global.Units;
	using Dorlevel.App.Units;
	using System;
	using System.Web;
	using System.Web.UI;
	using Borland.Vcl;
	using NetOpenX;
	using DalraRoLib;
	using Borland.Delphi;
	using Borland.Vcl.Units;

	public sealed class MagazaLib
	{
		/// <summary>
		/// Selects STOKFIAT rows for the stock code and A_S side that are valid on BasTar, meaning
		/// they start on or before it and have no end date or end on or after it. Rows must belong
		/// to FiyatGrubu or to no group, and the ORDER BY puts rows of the group first.
		/// </summary>
		public static void PehFiyatGetir(NetRS RS, char A_S, string StokKodu, string CariKod, string BasTar, ref int dovtip, string FiyatGrubu, ref TFiyIskRec FiyatIsk)
		{
			try
			{

				string Str = "SELECT STOKFIAT.* FROM STOKFIAT WITH(NOLOCK)" + "WHERE STOKFIAT.STOKKODU = " + DalraRoLib.Units.DalraRoLib.Trnk(StokKodu) + "AND STOKFIAT.A_S=" + DalraRoLib.Units.DalraRoLib.Trnk(System.Convert.ToString(A_S)) + "AND ((STOKFIAT.FIYATGRUBU = " + DalraRoLib.Units.DalraRoLib.Trnk(FiyatGrubu) + ") OR (STOKFIAT.FIYATGRUBU IS NULL))" + "AND STOKFIAT.BASTAR <= " + DalraRoLib.Units.DalraRoLib.Trnk(BasTar) + "AND ((STOKFIAT.BITTAR Is Null) Or (STOKFIAT.BITTAR >= " + DalraRoLib.Units.DalraRoLib.Trnk(BasTar) + "))" + " ORDER BY CASE WHEN STOKFIAT.FIYATGRUBU IS NULL THEN 1 ELSE 0 END";

				RS.Ac(Str);
				// Only the first returned row is read, the group's before the one of no group.
				// FIYAT2 to FIYAT4 fill the three discounts.
				// With no row, the price, discounts and currency type are all zeroed.
				if (!RS.EOF)
				{
					FiyatIsk.Fiyat = RS.FieldByName("FIYAT1").AsFloat;
					FiyatIsk.Isk1 = RS.FieldByName("FIYAT2").AsFloat;
					FiyatIsk.Isk2 = RS.FieldByName("FIYAT3").AsFloat;
					FiyatIsk.Isk3 = RS.FieldByName("FIYAT4").AsFloat;
					dovtip = RS.FieldByName("FIYATDOVIZTIPI").AsInteger;
				}
				else
				{
					FiyatIsk.Fiyat = 0;
					FiyatIsk.Isk1 = 0;
					FiyatIsk.Isk2 = 0;
					FiyatIsk.Isk3 = 0;
					dovtip = 0;
				}
			}
			catch (Exception CaughtException)
            {
                // The failure is recorded in ExceptObject and rethrown as a plain Exception
                // carrying only the message, so the original exception type and stack trace do not
                // reach the caller.
                Borland.Delphi.Units.System.ExceptObject = CaughtException;
                throw new Exception(CaughtException.Message);
			}
		}

		/// <summary>
		/// Finds the branch code of the store whose CARIKOD matches the order header, then adds one
		/// order line for each MAGSIPONERI row of that branch. Each line gets its quantity, price
		/// and three discounts from that row. When no store matches, SubeKod stays at its default.
		/// </summary>
		public static void OtomatikKalemEkle(NetOpenX.Kernel Krnl, NetOpenX.Sirket Srkt, Fatura Sip)
		{
			NetRS RS;
			NetRS RS0;
			FatKalem Kalem = default;
			RS = Krnl.yeniNetRS(Srkt);
			RS0 = Krnl.yeniNetRS(Srkt);
			string SubeKod = default;
			string SQLSTR = "SELECT * FROM MAGAZALAR WHERE CARIKOD=" + DalraRoLib.Units.DalraRoLib.Trnk(Sip.Ust().CariKod) + "";
			RS0.Ac(SQLSTR);
			if (!RS0.EOF)
			{
				SubeKod = RS0.FieldByName("SUBEKODU").AsString;
			}
			// DateTime.Today is the local date at midnight, so the header field gets tomorrow's
			// date with no time part.
			Sip.Ust().SIPARIS_TEST = DateTime.Today.AddDays(1);
			SQLSTR = "SELECT * FROM MAGSIPONERI WHERE SUBE_KODU=" + DalraRoLib.Units.DalraRoLib.Trnk(SubeKod) + "";
			RS0.Ac(SQLSTR);
			// kalemYeni creates each line from the row's stock code. SonrakiK moves to the next
			// row, and the loop stops at EOF.
			while (!RS0.EOF)
			{
				Kalem = Sip.kalemYeni(RS0.FieldByName("STOK_KODU").AsString);
				Kalem.STra_GCMIK = RS0.FieldByName("MIKTAR").AsFloat;
				Kalem.STra_BF = RS0.FieldByName("FIYAT").AsFloat;
				Kalem.STra_SatIsk = RS0.FieldByName("ISK1").AsFloat;
				Kalem.STra_SatIsk2 = RS0.FieldByName("ISK2").AsFloat;
				Kalem.STra_SatIsk3 = RS0.FieldByName("ISK3").AsFloat;
				RS0.SonrakiK();
			}
			RS0.Kapat();
			RS.Kapat();
		}

		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static TFiyIskRec TFiyIskRec;
		}

		static MagazaLib()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			MagazaLib.InitializeUnit();
		}
	}
}
