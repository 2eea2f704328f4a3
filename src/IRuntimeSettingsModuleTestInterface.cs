/*
 * Adds an awaitable idle wait to the settings module contract for tests.
 */
namespace Google.Draroro.Service.RuntimeSettings {
  using System.Threading.Tasks;

  public partial interface IRuntimeSettingsModuleTestInterface : IRuntimeSettingsModule {
    Task<bool> WaitUntilIdleAsync();
  }
}
