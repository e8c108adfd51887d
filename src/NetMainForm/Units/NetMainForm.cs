/*
 * Unit class for TNetMainForm, whose static constructor initializes System, DalraRoLib,
 * NetMenuControl and NetBaseForm, in that order, before its empty InitializeUnit.
 */
namespace NetMainForm.Units
{
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using Borland.Delphi;
	using Borland.Vcl;

	public sealed class NetMainForm
	{
		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static TNetMainForm TNetMainForm;
		}

		/// <summary>
		/// NetMenuControl's constructor asks for this class in turn. The runtime does not rerun a
		/// type initializer already running on the same thread, so the cycle ends there.
		/// </summary>
		static NetMainForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetMenuControl.Units.NetMenuControl).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetMainForm.InitializeUnit();
		}
	}
}
