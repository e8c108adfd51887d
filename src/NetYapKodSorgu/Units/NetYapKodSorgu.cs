/*
 * Touching NetYapKodSorgu first runs the static constructors of Borland.Delphi.Units.System,
 * DalraRoLib and NetBaseForm, in that order. The InitializeUnit called after them has no body.
 */
namespace NetYapKodSorgu.Units
{
	public sealed class NetYapKodSorgu
	{
		public static void InitializeUnit()
		{
		}

		static NetYapKodSorgu()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetYapKodSorgu.InitializeUnit();
		}
	}
}
