/*
 * Unit class for TGlobal, whose static constructor initializes System, DalraRoLib, Identifier and
 * Windows before calling its own empty InitializeUnit.
 */
namespace Global.Units
{
	using Dorlevel.App.Units;
	using System.Web;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;

	public sealed class Global
	{
		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static TGlobal TGlobal;
		}

		/// <summary>
		/// Identifier and Windows each run the System class constructor again, which is already
		/// done at that point and returns at once.
		/// </summary>
		static Global()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dorlevel.App.Units.Identifier).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			Global.InitializeUnit();
		}
	}
}
