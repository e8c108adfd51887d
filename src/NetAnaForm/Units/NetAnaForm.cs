namespace NetAnaForm.Units
{
	public sealed class NetAnaForm
	{
		public static void InitializeUnit()
		{
		}

		static NetAnaForm()
		{
			// The library units the sign-in page uses are initialized before it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetAnaForm.InitializeUnit();
		}
	}
}
