/*
 * Unit class whose static constructor initializes the System unit class before calling its own
 * empty InitializeUnit; UnitTypes only holds a private field of type TNetAppIdentifier.
 */
namespace Dorlevel.App.Units
{
	using Global.Units;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Borland.Vcl;
	using Borland.Delphi;
	using Borland.Vcl.Units;

	public sealed class Identifier
	{
		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static TNetAppIdentifier TNetAppIdentifier;
		}

		static Identifier()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Identifier.InitializeUnit();
		}
	}
}
