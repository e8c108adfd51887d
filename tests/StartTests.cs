/*
 * Checks what the application root answers: a redirect to sign-in, or, for a TTarayici built with
 * false, a server error that names the licence failure.
 */
using Xunit;

namespace Tests
{
  public class StartTests
  {
    [Fact]
    public void RootRedirectsToSignIn()
    {
      TYanit Yanit = new TTarayici().Git("/Default.aspx");
      Assert.Equal(302, Yanit.Durum);
      // Backslashes become slashes before the redirect target is compared.
      Assert.EndsWith("giris/NetAnaForm.aspx", Yanit.Yer.Replace('\\', '/'));
    }

    [Fact]
    public void ApplicationStartRefusesWithoutLicence()
    {
      TYanit Yanit = new TTarayici(false).Git("/Default.aspx");
      // Mono writes an application's start-up error in ASCII: "lisansınız" comes as "lisans?n?z".
      Assert.Equal(500, Yanit.Durum);
      Assert.Contains("ENetsis.Net lisans?n?z yok.", Yanit.Govde);
      // The error body also names the start-up method that threw.
      Assert.Contains("Global.TGlobal.Application_Start", Yanit.Govde);
    }
  }
}
