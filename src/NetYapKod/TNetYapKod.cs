/*
 * A page class with an empty InitializeComponent; its static constructor forces
 * NetYapKod.Units.NetYapKod's class constructor to run before the page type is used.
 */
namespace NetYapKod
{
    public class TNetYapKod : System.Web.UI.Page
    {
        #region Kod Sihirbazı Tarafından Oluşturulan

        private void InitializeComponent()
        {
        }

        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        #endregion

        static TNetYapKod()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetYapKod.Units.NetYapKod).TypeHandle);
        }

        public TNetYapKod()
        {
        }

    }
}
