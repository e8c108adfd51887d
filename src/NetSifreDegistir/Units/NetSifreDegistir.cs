/*
 * Runs the static setup of Borland.Delphi.Units.System and then NetMainForm before
 * NetSifreDegistir is used. Its InitializeUnit is empty.
 */
namespace NetSifreDegistir.Units
{
	public sealed class NetSifreDegistir
	{
		public static void InitializeUnit()
		{
		}

		static NetSifreDegistir()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetMainForm.Units.NetMainForm).TypeHandle);
			NetSifreDegistir.InitializeUnit();
		}
	}
}
