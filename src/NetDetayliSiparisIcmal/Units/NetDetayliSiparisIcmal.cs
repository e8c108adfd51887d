/*
 * Touching NetDetayliSiparisIcmal first runs the static constructors of
 * Borland.Delphi.Units.System, DalraRoLib and NetBaseForm, in that order. After that,
 * InitializeUnit is called, and it does nothing further.
 */
namespace NetDetayliSiparisIcmal.Units
{
	public sealed class NetDetayliSiparisIcmal
	{
		public static void InitializeUnit()
		{
		}

		static NetDetayliSiparisIcmal()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetDetayliSiparisIcmal.InitializeUnit();
		}
	}
}
