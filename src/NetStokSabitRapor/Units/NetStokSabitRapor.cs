/*
 * Before NetStokSabitRapor is used, the static setup of Borland.Delphi.Units.System and then
 * NetMainForm runs. InitializeUnit adds no work.
 */
namespace NetStokSabitRapor.Units
{
	public sealed class NetStokSabitRapor
	{
		public static void InitializeUnit()
		{
		}

		static NetStokSabitRapor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetMainForm.Units.NetMainForm).TypeHandle);
			NetStokSabitRapor.InitializeUnit();
		}
	}
}
