/*
 * Before NetSatirAciklama is used, the static constructors of Borland.Delphi.Units.System,
 * DalraRoLib and NetBaseForm run, in that order. Then InitializeUnit is called, which has no body.
 */
namespace NetSatirAciklama.Units
{
	public sealed class NetSatirAciklama
	{
		public static void InitializeUnit()
		{
		}

		static NetSatirAciklama()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetSatirAciklama.InitializeUnit();
		}
	}
}
