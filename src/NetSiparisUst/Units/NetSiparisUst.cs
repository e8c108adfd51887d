/*
 * Unit class for the TNetSiparisUst form. Its static constructor brings up the main form, menu and
 * base form units, the InternetLib and MagazaLib helpers, Sablon and untBelsalorLib before calling
 * its own empty InitializeUnit. UnitTypes only holds a private field of the form type.
 */
namespace NetSiparisUst.Units
{
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using NetOpenX;
	using DalraRoLib;
	using Borland.Delphi;
	using Borland.Vcl;
	using Netsis.Siparis.Units;
	using Borland.Vcl.Units;

	public sealed class NetSiparisUst
	{
		public static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
            private static TNetSiparisUst TNetSiparisUst;
		}

		static NetSiparisUst()
		{
			// Initializes every unit this form uses, in this order, before its own initialization.
			// Units already started by an earlier entry, such as DalraRoLib through NetMainForm,
			// are not run again.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetMainForm.Units.NetMainForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UNT_NetGuide.Units.UNT_NetGuide).TypeHandle);
			// InternetLib and MagazaLib each initialize DalraRoLib themselves before their own
			// InitializeUnit, so they do not depend on the later entry for it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InternetLib.Units.InternetLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MagazaLib.Units.MagazaLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Netsis.Siparis.Units.Sablon).TypeHandle);
			// By this point untBelsalorLib and NetBaseForm have already been started through
			// NetMainForm and NetMenuControl, so these calls return at once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(untBelsalorLib.Units.untBelsalorLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetSiparisUst.InitializeUnit();
		}
	}
}
