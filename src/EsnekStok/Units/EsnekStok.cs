/*
 * Unit class whose static constructor initializes two other unit classes before its empty
 * InitializeUnit; UnitTypes only holds private fields of types TYapKod and TEsnekStok.
 */
namespace EsnekStok.Units
{
	using System.Web;
	using DalraRoLib;
	using Borland.Delphi;

	public sealed class EsnekStok
	{
		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static TYapKod TYapKod;
			private static TEsnekStok TEsnekStok;
		}

		static EsnekStok()
		{
			// System and DalraRoLib are initialized before this unit's own initialization.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			EsnekStok.InitializeUnit();
		}
	}
}
