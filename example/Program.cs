using Google.Draroro.Service.RuntimeSettings;
using Google.Draroro.Service.V1;
using Google.Play.Games.DataStore;
using System;
using System.IO;
using System.Threading.Tasks;

// Does the host service's part: creates the data store, the persister and the module, uses the
// module, and shuts it down.
if (args.Length != 1)
{
    Console.Error.WriteLine("usage: example <data-folder>");
    return 1;
}

var module = new RuntimeSettingsModule(new FileDataStore(args[0]), new StatePersister());
Console.WriteLine($"loaded: {module.ObservableRuntimeSettingsModuleState.GetCurrentState()}");

module.ObservableRuntimeSettingsModuleState.Subscribe(state =>
{
    Console.WriteLine($"observed: {state}");
    return Task.CompletedTask;
});

module.ChangeLayerUse("VK_LAYER_KHRONOS_validation", true);
module.RefreshRateOverride = 120;
module.DisplayRatio = KiwiVmDisplayState.Types.DisplayRatio.Landscape;

await ((IRuntimeSettingsModuleTestInterface)module).WaitUntilIdleAsync();
module.Dispose();
Console.WriteLine($"saved: {Path.Combine(args[0], RuntimeSettingsModuleState.Descriptor.FullName + ".json")}");
return 0;
