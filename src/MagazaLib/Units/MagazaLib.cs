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
		public static void PehFiyatGetir(NetRS RS, char A_S, string StokKodu, string CariKod, string BasTar, ref int dovtip, string FiyatGrubu, ref TFiyIskRec FiyatIsk)
		{
			try
			{

				// WITH(NOLOCK) reads without shared locks, so uncommitted price changes can be
				// seen. A row applies to FiyatGrubu or to no group, and only when it is valid on
				// BasTar.
				string Str = "SELECT STOKFIAT.* FROM STOKFIAT WITH(NOLOCK)" + "WHERE STOKFIAT.STOKKODU = " + DalraRoLib.Units.DalraRoLib.Trnk(StokKodu) + "AND STOKFIAT.A_S=" + DalraRoLib.Units.DalraRoLib.Trnk(System.Convert.ToString(A_S)) + "AND ((STOKFIAT.FIYATGRUBU = " + DalraRoLib.Units.DalraRoLib.Trnk(FiyatGrubu) + ") OR (STOKFIAT.FIYATGRUBU IS NULL))" + "AND STOKFIAT.BASTAR <= " + DalraRoLib.Units.DalraRoLib.Trnk(BasTar) + "AND ((STOKFIAT.BITTAR Is Null) Or (STOKFIAT.BITTAR >= " + DalraRoLib.Units.DalraRoLib.Trnk(BasTar) + "))" + " ORDER BY CASE WHEN STOKFIAT.FIYATGRUBU IS NULL THEN 1 ELSE 0 END";

				((INetRS) RS).Ac(Str);
				// Only the first returned row is read, the group's before the one of no group.
				// FIYAT2 to FIYAT4 fill the three discounts.
				// With no row, the price, discounts and currency type are all zeroed.
				if (!((INetRS) RS).EOF)
				{
					FiyatIsk.Fiyat = ((INetField) ((INetRS) RS).FieldByName("FIYAT1")).AsFloat;
					FiyatIsk.Isk1 = ((INetField) ((INetRS) RS).FieldByName("FIYAT2")).AsFloat;
					FiyatIsk.Isk2 = ((INetField) ((INetRS) RS).FieldByName("FIYAT3")).AsFloat;
					FiyatIsk.Isk3 = ((INetField) ((INetRS) RS).FieldByName("FIYAT4")).AsFloat;
					dovtip = ((INetField) ((INetRS) RS).FieldByName("FIYATDOVIZTIPI")).AsInteger;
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
				System.Exception E;
                // Callers get a plain Exception with the same message, but the original exception
                // type is not kept.
                Borland.Delphi.Units.System.ExceptObject = CaughtException;
                E = CaughtException;
                throw new Exception(E.Message);
			}
		}

		public static void OtomatikKalemEkle(NetOpenX.Kernel Krnl, NetOpenX.Sirket Srkt, Fatura Sip)
		{
			NetRS RS;
			NetRS RS0;
			FatKalem Kalem = default;
			RS = ((IKernel) Krnl).yeniNetRS(Srkt);
			RS0 = ((IKernel) Krnl).yeniNetRS(Srkt);
			string SubeKod = default;
			// Finds the store by the order's customer code. If none matches, SubeKod keeps its
			// default and the suggestion query uses that.
			string SQLSTR = "SELECT * FROM MAGAZALAR WHERE CARIKOD=" + DalraRoLib.Units.DalraRoLib.Trnk(((IFatUst) ((IFatura) Sip).Ust()).CariKod) + "";
			((INetRS) RS0).Ac(SQLSTR);
			if (!((INetRS) RS0).EOF)
			{
				SubeKod = ((INetField) ((INetRS) RS0).FieldByName("SUBEKODU")).AsString;
			}
			((IFatUst) ((IFatura) Sip).Ust()).SIPARIS_TEST = DateTime.Today.AddDays(1);
			SQLSTR = "SELECT * FROM MAGSIPONERI WHERE SUBE_KODU=" + DalraRoLib.Units.DalraRoLib.Trnk(SubeKod) + "";
			((INetRS) RS0).Ac(SQLSTR);
			while (!((INetRS) RS0).EOF)
			{
				// Each suggestion row adds one order line and copies its quantity, price and three
				// discounts onto it.
				Kalem = ((IFatura) Sip).kalemYeni(((INetField) ((INetRS) RS0).FieldByName("STOK_KODU")).AsString);
				((IFatKalem) Kalem).STra_GCMIK = ((INetField) ((INetRS) RS0).FieldByName("MIKTAR")).AsFloat;
				((IFatKalem) Kalem).STra_BF = ((INetField) ((INetRS) RS0).FieldByName("FIYAT")).AsFloat;
				((IFatKalem) Kalem).STra_SatIsk = ((INetField) ((INetRS) RS0).FieldByName("ISK1")).AsFloat;
				((IFatKalem) Kalem).STra_SatIsk2 = ((INetField) ((INetRS) RS0).FieldByName("ISK2")).AsFloat;
				((IFatKalem) Kalem).STra_SatIsk3 = ((INetField) ((INetRS) RS0).FieldByName("ISK3")).AsFloat;
				((INetRS) RS0).SonrakiK();
			}
			((INetRS) RS0).Kapat();
			((INetRS) RS).Kapat();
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
