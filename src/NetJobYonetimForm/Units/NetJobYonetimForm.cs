/*
 * Makes the static setup of Borland.Delphi.Units.System, DalraRoLib and NetBaseForm run, in that
 * order, before NetJobYonetimForm is used. The InitializeUnit it then calls is empty.
 */
namespace NetJobYonetimForm.Units
{
	public sealed class NetJobYonetimForm
	{
		public static void InitializeUnit()
		{
		}

		static NetJobYonetimForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetJobYonetimForm.InitializeUnit();
		}
	}
}
