/*
 * Runs the static constructors of Borland.Delphi.Units.System, DalraRoLib and NetBaseForm, in that
 * order, before NetUrunler is first used. The InitializeUnit it then calls is empty.
 */
namespace NetUrunler.Units
{
	public sealed class NetUrunler
	{
		public static void InitializeUnit()
		{
		}

		static NetUrunler()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetUrunler.InitializeUnit();
		}
	}
}
