/*
 * Before FaturaToXML is first used, the static setup of Borland.Delphi.Units.System, DalraRoLib
 * and NetBaseForm runs, in that order. The empty InitializeUnit call then adds nothing.
 */
namespace FaturaToXML.Units
{
	public sealed class FaturaToXML
	{
		public static void InitializeUnit()
		{
		}

		static FaturaToXML()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			FaturaToXML.InitializeUnit();
		}
	}
}
