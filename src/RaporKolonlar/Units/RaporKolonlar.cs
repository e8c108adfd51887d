/*
 * Unit class for report column definitions. UnitTypes holds private fields of types TRaporVK and
 * TRapor and of column types for stock, account, order, cheque and other reports, plus a string
 * array and an Int32 array named for column names and formats.
 */
namespace RaporKolonlar.Units
{
	using System;
	using System.Web;
	using Borland.Delphi;

	public sealed class RaporKolonlar
	{
		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static string[] TRaporKolonIsimleri;
			private static System.Int32[] TRaporKolonFormati;
			private static TRaporVK TRaporVK;
			private static TRapor TRapor;
			private static TSepetKolonlar TSepetKolonlar;
			private static TStokKolonlar TStokKolonlar;
			private static THaritaKolonlar THaritaKolonlar;
			private static TStokSabitKolonlar TStokSabitKolonlar;
			private static TCariSabitKolonlar TCariSabitKolonlar;
			private static TCariHareketKolonlar TCariHareketKolonlar;
			private static TAlimSatimKolonlar TAlimSatimKolonlar;
			private static TSiparisDetayliKolonlar TSiparisDetayliKolonlar;
			private static TSiparisIcmalKolonlar TSiparisIcmalKolonlar;
			private static TCekSenetKolonlar TCekSenetKolonlar;
		}

		/// <summary>
		/// Only the System unit class is initialized before this unit, so none of the other units
		/// here are brought up through it.
		/// </summary>
		static RaporKolonlar()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RaporKolonlar.InitializeUnit();
		}
	}
}
