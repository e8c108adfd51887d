/*
 * Makes sure the static constructors of Borland.Delphi.Units.System, DalraRoLib and NetBaseForm
 * have run, in that order, before this type is first used. InitializeUnit adds no work of its own.
 */
namespace DovizToXML.Units
{
	public sealed class DovizToXML
	{
		public static void InitializeUnit()
		{
		}

		static DovizToXML()
		{
			// RunClassConstructor runs a type's static constructor at most once, so naming a type
			// whose setup has already run costs nothing.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			DovizToXML.InitializeUnit();
		}
	}
}
