/*
 * Touching NetYapKod first runs the static setup of Borland.Delphi.Units.System, DalraRoLib and
 * NetBaseForm, in that order. InitializeUnit then adds nothing.
 */
namespace NetYapKod.Units
{
	public sealed class NetYapKod
	{
		public static void InitializeUnit()
		{
		}

		static NetYapKod()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetYapKod.InitializeUnit();
		}
	}
}
