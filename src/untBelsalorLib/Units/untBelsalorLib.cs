/*
 * Helpers for condition types. KosulTipleriniAl loads KOSTIPMAS code and description pairs into an
 * ArrayList of TIsimKod, and FillComboItemsAndValues shows such a list in a DropDownList.
 * BelsalorSQLKisit returns a WHERE fragment that limits a stock query to stocks covered by an
 * active condition. System and DalraRoLib are initialized first.
 */
namespace untBelsalorLib.Units
{
	using Global.Units;
	using System;
	using DalraRoLib;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using NetOpenX;
	using Borland.Delphi;

	public sealed class untBelsalorLib
	{
		/// <summary>
		/// Returns one entry per KOSTIPMAS row, sorted by description, or an empty list when the
		/// table has no rows. The record set is closed before the list is returned.
		/// </summary>
		public static System.Collections.ArrayList KosulTipleriniAl(NetOpenX.Kernel Krnl, NetOpenX.Sirket Srkt)
		{
			System.Collections.ArrayList KosulTipleriniAlResult = default;
			System.Collections.ArrayList List = new System.Collections.ArrayList();

			DalraRoLib.TIsimKod Kdt = default;
            NetRS Q = Krnl.yeniNetRS(Srkt);
			Q.Ac("SELECT KOSTIPKODU, ACIKLAMA FROM KOSTIPMAS ORDER BY ACIKLAMA");
			while (!Q.EOF)
			{
				Kdt.Kod = Q.FieldByName("KOSTIPKODU").AsString;
				Kdt.Ad = Q.FieldByName("ACIKLAMA").AsString;
				List.Add(Kdt);
				Q.SonrakiK();
			}
			Q.Kapat();

			KosulTipleriniAlResult = List;
			return KosulTipleriniAlResult;
		}

		/// <summary>
		/// Clears Combo and adds each TIsimKod as "Kod-Ad" text with Kod as its value. Unlike
		/// addCombo, it fills the caller's list instead of creating a new one.
		/// </summary>
		public static void FillComboItemsAndValues(System.Collections.ArrayList ItemsList, ref DropDownList Combo)
		{
			System.UInt16 I = 0;
			DalraRoLib.TIsimKod Kdt = default;

			Combo.Items.Clear();
			if (ItemsList.Count > 0)
			{
                // The checked cast throws OverflowException above 65536 entries. After
                // StopIndex++, the loop covers indexes 0 to Count-1.
                System.UInt16 StopIndex = checked((System.UInt16) (ItemsList.Count - 1));
                I = 0;
                if (StopIndex >= I)
                {
                    StopIndex++;
					do
					{
						Kdt = ((DalraRoLib.TIsimKod) ItemsList[I]);
						Combo.Items.Add(Kdt.Kod + "-" + Kdt.Ad);
						Combo.Items[I].Value = Kdt.Kod;
						I++;
					}
					while (I != StopIndex);
				}
			}
		}

		public static string BelsalorSQLKisit(string KosKod)
		{
			string BelsalorSQLKisitResult = default;
			// Starts with " AND (" so it must follow an existing WHERE clause, and it refers to
			// STSABIT, which the outer query has to provide. The count is above zero when
			// condition KosKod has an unclosed (KAPATILMIS 'H') detail row valid today that
			// matches the stock in one of two ways. Either KOSRAPORKODU 1 to 7 picks which STSABIT
			// column must equal RAPORKODU, such as 1 for GRUP_KODU and 4 for FIYATKODU, or its
			// STOKKODU equals the stock code directly.
			BelsalorSQLKisitResult = " AND ( (SELECT COUNT(*) FROM KOSULMAS KMAS, KOSDETAY KDET " + " WHERE KMAS.KOSUL_KOD = KDET.KOSUL_KOD " + " AND KMAS.KOSUL_KOD = " + DalraRoLib.Units.DalraRoLib.Trnk(KosKod) + " " + " AND BASLANGICTARIHI <= " + DalraRoLib.Units.DalraRoLib.dbToday() + " " + " AND ((BITISTARIHI IS NULL) OR (BITISTARIHI >= " + DalraRoLib.Units.DalraRoLib.dbToday() + ")) " + "  AND KAPATILMIS=" + DalraRoLib.Units.DalraRoLib.Trnk("H") + " " + " AND (" + "       ((KOSRAPORKODU = 1) AND (RAPORKODU = STSABIT.GRUP_KODU))" + "       OR" + "       ((KOSRAPORKODU = 2) AND (RAPORKODU = STSABIT.KOD_1))" + "       OR" + "       ((KOSRAPORKODU = 3) AND (RAPORKODU = STSABIT.KOD_2))" + "       OR" + "       ((KOSRAPORKODU = 4) AND (RAPORKODU = STSABIT.FIYATKODU))" + "       OR" + "       ((KOSRAPORKODU = 5) AND (RAPORKODU = STSABIT.KOD_3))" + "       OR" + "       ((KOSRAPORKODU = 6) AND (RAPORKODU = STSABIT.KOD_4))" + "       OR" + "       ((KOSRAPORKODU = 7) AND (RAPORKODU = STSABIT.KOD_5))" + "       OR" + "       ((STOKKODU IS NOT NULL) AND (STOKKODU = STSABIT.STOK_KODU))" + "      )" + " ) > 0" + ")";
			return BelsalorSQLKisitResult;
		}

		public static void InitializeUnit()
		{
		}

		static untBelsalorLib()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			untBelsalorLib.InitializeUnit();
		}
	}
}
