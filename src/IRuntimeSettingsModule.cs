/*
 * Defines the contract for reading and changing runtime settings: an observable of the whole
 * RuntimeSettingsModuleState, get/set properties for single settings, and methods that switch and
 * query named layers. Nullable properties let a caller tell an unset value apart from zero or
 * false.
 */
namespace Google.Draroro.Service.RuntimeSettings {
  using Google.Play.Games;

  using Google.Play.Games.Observables;

  using Google.Play.Games.Scoping;

  using System.Collections.Generic;

  public partial interface IRuntimeSettingsModule {
    /// <summary>
    /// Whole-state view; most properties below share their names with fields of
    /// RuntimeSettingsModuleState.
    /// </summary>
    IStateObservable<RuntimeSettingsModuleState> ObservableRuntimeSettingsModuleState { get; }

    bool ClientLoggingVerbose { get; set; }

    RuntimeSettingsModuleState.Types.GraphicsStackOverrideMode GraphicsStackOverrideMode { get; set; }

    long? VulkanDeviceOverrideLuid { get; set; }

    uint? RefreshRateOverride { get; set; }

    void ChangeLayerUse(string name, bool enable);

    /// <summary>
    /// Returned as a HashSet, so each layer name appears at most once.
    /// </summary>
    HashSet<string> GetEnabledImplicitInstanceLayers();

    bool IsVulkanInstanceLayerEnabled(string layerName);

    Google.Draroro.Service.V1.KiwiVmDisplayState.Types.DisplayRatio DisplayRatio { get; set; }

    Google.Draroro.Service.V1.DisplaySize DisplaySize { get; set; }

    Google.Draroro.Service.V1.App.Types.MouseInputMode MouseInputMode { get; set; }

    bool WhpxHasBeenActivated { get; set; }

    string ClientStartupDetailsPagePackageName { get; set; }

    string ContinuationDeepLink { get; set; }

    Google.Draroro.Service.V1.DeveloperModeState DeveloperModeState { get; set; }

    bool SystemIncompatibilityBypassed { get; set; }

    long? EarliestSecurityScanTimestampMs { get; set; }

    Google.Play.Games.Metrics.VmShape CurrentVmShape { get; set; }

    int? VcpuVmshape { get; set; }

    int? MaxmemVmshape { get; set; }
  }
}
