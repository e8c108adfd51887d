/*
 * Runs the static constructors of Borland.Delphi.Units.System, DalraRoLib and NetBaseForm, in that
 * order, the first time NetKalemler is touched. InitializeUnit adds no work.
 */
namespace NetKalemler.Units
{
	public sealed class NetKalemler
	{
		public static void InitializeUnit()
		{
		}

		static NetKalemler()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetKalemler.InitializeUnit();
		}
	}
}
