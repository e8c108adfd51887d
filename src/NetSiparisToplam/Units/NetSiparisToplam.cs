/*
 * Touching NetSiparisToplam first runs the static constructors of Borland.Delphi.Units.System,
 * DalraRoLib and NetMainForm, in that order. After that comes an empty InitializeUnit call.
 */
namespace NetSiparisToplam.Units
{
	public sealed class NetSiparisToplam
	{
		public static void InitializeUnit()
		{
		}

		static NetSiparisToplam()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetMainForm.Units.NetMainForm).TypeHandle);
			NetSiparisToplam.InitializeUnit();
		}
	}
}
