/*
 * Unit class for TNetBaseForm. It initializes other unit classes before its own empty
 * InitializeUnit, and UnitTypes only holds a private field of that form type.
 */
namespace NetBaseForm.Units
{
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;

	public sealed class NetBaseForm
	{
		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static TNetBaseForm TNetBaseForm;
		}

		static NetBaseForm()
		{
			// System, SysUtils and DalraRoLib are initialized before this unit.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			NetBaseForm.InitializeUnit();
		}
	}
}
