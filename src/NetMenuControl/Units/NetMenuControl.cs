/*
 * Unit class for TNetMenuControl, whose static constructor initializes System, DalraRoLib,
 * SysUtils, untBelsalorLib and NetMainForm before its empty InitializeUnit.
 */
namespace NetMenuControl.Units
{
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;

	public sealed class NetMenuControl
	{
		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static TNetMenuControl TNetMenuControl;
		}

		/// <summary>
		/// NetMainForm also initializes this class. Whichever of the two starts first runs to
		/// completion, while the inner request for it returns without waiting.
		/// </summary>
		static NetMenuControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(untBelsalorLib.Units.untBelsalorLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetMainForm.Units.NetMainForm).TypeHandle);
			NetMenuControl.InitializeUnit();
		}
	}
}
