/*
 * Before NetYapKodSecim is used, the static constructors of Borland.Delphi.Units.System,
 * DalraRoLib and NetBaseForm run, in that order. After that, an InitializeUnit with no body is
 * called.
 */
namespace NetYapKodSecim.Units
{
	public sealed class NetYapKodSecim
	{
		public static void InitializeUnit()
		{
		}

		static NetYapKodSecim()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetYapKodSecim.InitializeUnit();
		}
	}
}
