namespace NetRehberGrid.Units
{
	public sealed class NetRehberGrid
	{
		/// <summary>The colours of the column buttons, and of the one the criterion is typed for.</summary>
		public static System.Drawing.Color BTN_BACKCOLOR;
		public static System.Drawing.Color BTN_ACTIVE_COLOR;

		public static void InitializeUnit()
		{
		}

		static NetRehberGrid()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetRehberGrid.InitializeUnit();
		}
	}
}
