/*
 * Holds two strings, Kisit and Ozellik; first use runs NetYapKodSorgu.Units.NetYapKodSorgu's class
 * constructor.
 */
namespace NetYapKodSorgu
{
    public struct TKisit
    {
        public string Kisit;
        public string Ozellik;

        static TKisit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetYapKodSorgu.Units.NetYapKodSorgu).TypeHandle);
        }
    }

}
