/*
 * Holds the protobuf file descriptor for the runtime settings message types and builds it once, in
 * the static constructor. That constructor joins the Base64 chunks into one string and decodes it
 * into descriptor bytes. It then passes those bytes to FileDescriptor.FromGeneratedCode along with
 * the descriptors of the three files they depend on. A tree of type info maps
 * RuntimeSettingsModuleState and its nested GraphicsStackSelectionInfo to their CLR types, parsers
 * and property names. Descriptor hands out the finished result, which the message classes use for
 * reflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Draroro.Service.RuntimeSettings {
  
  /// <summary>Holder for reflection information generated from Proto/runtime_settings_stripped.proto</summary>
  public static partial class RuntimeSettingsStrippedReflection {

    #region Descriptor
    /// <summary>File descriptor for Proto/runtime_settings_stripped.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has run before this getter can execute, so the field is already
      // set. If that constructor threw, every access here fails with a TypeInitializationException
      // instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, on first use of the class, and blocks other threads until it
    /// finishes. Reading each dependency's Descriptor below runs that class's own static
    /// initializer first.
    /// </summary>
    static RuntimeSettingsStrippedReflection() {
      // Base64 decoding depends on position, so the chunks must stay in this order and must not be
      // altered. A malformed character makes FromBase64String throw FormatException, which fails
      // the whole type initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiVQcm90by9ydW50aW1lX3NldHRpbmdzX3N0cmlwcGVkLnByb3RvEiJocGUu",
            "c2VydmljZS5ydW50aW1lX3NldHRpbmdzLnByb3RvGh5nb29nbGUvcHJvdG9i",
            "dWYvd3JhcHBlcnMucHJvdG8aTWxvZ3MvcHJvdG8vd2lyZWxlc3MvYW5kcm9p",
            "ZC9wbGF5L2JhdHRsZXN0YXIvYmF0dGxlc3Rhcl9yZWNvcmRzX3N0cmlwcGVk",
            "LnByb3RvGjlwbGF5L2dhbWVzL2JhdHRsZXN0YXIvc2VydmljZS92MS9wcm90",
            "by9pcGNfc3RyaXBwZWQucHJvdG8iyg4KGlJ1bnRpbWVTZXR0aW5nc01vZHVs",
            "ZVN0YXRlEh4KFmNsaWVudF9sb2dnaW5nX3ZlcmJvc2UYASABKAgSOwoVcmVm",
            "cmVzaF9yYXRlX292ZXJyaWRlGAIgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlVJ",
            "bnQzMlZhbHVlEn4KHGdyYXBoaWNzX3N0YWNrX292ZXJyaWRlX21vZGUYAyAB",
            "KA4yWC5ocGUuc2VydmljZS5ydW50aW1lX3NldHRpbmdzLnByb3RvLlJ1bnRp",
            "bWVTZXR0aW5nc01vZHVsZVN0YXRlLkdyYXBoaWNzU3RhY2tPdmVycmlkZU1v",
            "ZGUSQAobdnVsa2FuX2RldmljZV9vdmVycmlkZV9sdWlkGAQgASgLMhsuZ29v",
            "Z2xlLnByb3RvYnVmLkludDY0VmFsdWUSiwEKIGVuYWJsZWRfaW1wbGljaXRf",
            "aW5zdGFuY2VfbGF5ZXJzGAUgAygLMmEuaHBlLnNlcnZpY2UucnVudGltZV9z",
            "ZXR0aW5ncy5wcm90by5SdW50aW1lU2V0dGluZ3NNb2R1bGVTdGF0ZS5FbmFi",
            "bGVkSW1wbGljaXRJbnN0YW5jZUxheWVyc0VudHJ5Ej8KDWRpc3BsYXlfcmF0",
            "aW8YBiABKA4yKC5ocGUuc2VydmljZS52MS5LaXdpVm1TdGF0ZS5EaXNwbGF5",
            "UmF0aW8SPAoQbW91c2VfaW5wdXRfbW9kZRgHIAEoDjIiLmhwZS5zZXJ2aWNl",
            "LnYxLkFwcC5Nb3VzZUlucHV0TW9kZRIfChd3aHB4X2hhc19iZWVuX2FjdGl2",
            "YXRlZBgIIAEoCBIwCihjbGllbnRfc3RhcnR1cF9kZXRhaWxzX3BhZ2VfcGFj",
            "a2FnZV9uYW1lGAkgASgJEicKH3N5c3RlbV9pbmNvbXBhdGliaWxpdHlfYnlw",
            "YXNzZWQYCiABKAgSSAojZWFybGllc3Rfc2VjdXJpdHlfc2Nhbl90aW1lc3Rh",
            "bXBfbXMYCyABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRIeChZj",
            "b250aW51YXRpb25fZGVlcF9saW5rGAwgASgJEjEKDGRpc3BsYXlfc2l6ZRgN",
            "IAEoCzIbLmhwZS5zZXJ2aWNlLnYxLkRpc3BsYXlTaXplEkAKFGRldmVsb3Bl",
            "cl9tb2RlX3N0YXRlGA8gASgLMiIuaHBlLnNlcnZpY2UudjEuRGV2ZWxvcGVy",
            "TW9kZVN0YXRlElgKEGN1cnJlbnRfdm1fc2hhcGUYECABKA4yKS53aXJlbGVz",
            "c19hbmRyb2lkX3BsYXlfYmF0dGxlc3Rhci5WbVNoYXBlOhNWTV9TSEFQRV9F",
            "RkZJQ0lFTkNZEjEKDHZjcHVfdm1zaGFwZRgRIAEoCzIbLmdvb2dsZS5wcm90",
            "b2J1Zi5JbnQzMlZhbHVlEjMKDm1heG1lbV92bXNoYXBlGBIgASgLMhsuZ29v",
            "Z2xlLnByb3RvYnVmLkludDMyVmFsdWUaRAoiRW5hYmxlZEltcGxpY2l0SW5z",
            "dGFuY2VMYXllcnNFbnRyeRILCgNrZXkYASABKAkSDQoFdmFsdWUYAiABKAg6",
            "AjgBGuEBChpHcmFwaGljc1N0YWNrU2VsZWN0aW9uSW5mbxJMChFncmFwaGlj",
            "c19hcGlfdHlwZRgBIAEoDjIxLndpcmVsZXNzX2FuZHJvaWRfcGxheV9iYXR0",
            "bGVzdGFyLkdyYXBoaWNzQXBpVHlwZRJ1ChBzZWxlY3Rpb25fcmVhc29uGAIg",
            "ASgOMlsuaHBlLnNlcnZpY2UucnVudGltZV9zZXR0aW5ncy5wcm90by5SdW50",
            "aW1lU2V0dGluZ3NNb2R1bGVTdGF0ZS5HcmFwaGljc1N0YWNrU2VsZWN0aW9u",
            "UmVhc29uIoYBChlHcmFwaGljc1N0YWNrT3ZlcnJpZGVNb2RlEhIKDlNZU1RF",
            "TV9ERUZBVUxUEAASHAoYRk9SQ0VfR1VFU1RfQU5HTEVfVlVMS0FOEAESGgoW",
            "Rk9SQ0VfSE9TVF9BTkdMRV9EM0QxMRACEhsKF0ZPUkNFX0dVRVNUX0FOR0xF",
            "X05FWFVTEAMijwIKHEdyYXBoaWNzU3RhY2tTZWxlY3Rpb25SZWFzb24SCwoH",
            "REVGQVVMVBAAEhEKDVVTRVJfT1ZFUlJJREUQARIRCg1ORVhVU19FTkFCTEVE",
            "EAISKQolTkVYVVNfRU5BQkxFRF9BTkRfSU5DT01QQVRJQkxFX1ZFTkRPUhAD",
            "EikKJU5FWFVTX0VOQUJMRURfQU5EX0lOQ09NUEFUSUJMRV9EUklWRVIQBBIW",
            "ChJWVUxLQU5fVU5TVVBQT1JURUQQBRIjCh9ORVhVU19FTkFCTEVEX09OX1NV",
            "Qk9QVElNQUxfR1BVEAYSKQolTkVYVVNfRU5BQkxFRF9BTkRfSU5DT01QQVRJ",
            "QkxFX0RFVklDRRAHSgQIDhAPUhhlbmFibGVfZ3B1X2NoZWNrX3Byb2Nlc3NC",
            "JaoCIkdvb2dsZS5IcGUuU2VydmljZS5SdW50aW1lU2V0dGluZ3NiCGVkaXRp",
            "b25zcOgH"));
      // Each property name is paired by position with a field of the message descriptor, so the 17
      // names for RuntimeSettingsModuleState and the 2 for GraphicsStackSelectionInfo must follow
      // the descriptor's field order. In each message entry the null oneof list means the message
      // has no oneofs. The two enum types are the nested enums, and the null extension list means
      // it declares no extensions. The null slot among the nested messages marks a nested type
      // with no CLR class of its own, as protobuf C# uses for map entry types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Play.Games.Metrics.BattlestarRecordsStrippedReflection.Descriptor, global::Google.Draroro.Service.V1.IpcStrippedReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Service.RuntimeSettings.RuntimeSettingsModuleState), global::Google.Draroro.Service.RuntimeSettings.RuntimeSettingsModuleState.Parser, new[]{ "ClientLoggingVerbose", "RefreshRateOverride", "GraphicsStackOverrideMode", "VulkanDeviceOverrideLuid", "EnabledImplicitInstanceLayers", "DisplayRatio", "MouseInputMode", "WhpxHasBeenActivated", "ClientStartupDetailsPagePackageName", "SystemIncompatibilityBypassed", "EarliestSecurityScanTimestampMs", "ContinuationDeepLink", "DisplaySize", "DeveloperModeState", "CurrentVmShape", "VcpuVmshape", "MaxmemVmshape" }, null, new[]{ typeof(global::Google.Draroro.Service.RuntimeSettings.RuntimeSettingsModuleState.Types.GraphicsStackOverrideMode), typeof(global::Google.Draroro.Service.RuntimeSettings.RuntimeSettingsModuleState.Types.GraphicsStackSelectionReason) }, null, new pbr::GeneratedClrTypeInfo[] { null, new pbr::GeneratedClrTypeInfo(typeof(global::Google.Draroro.Service.RuntimeSettings.RuntimeSettingsModuleState.Types.GraphicsStackSelectionInfo), global::Google.Draroro.Service.RuntimeSettings.RuntimeSettingsModuleState.Types.GraphicsStackSelectionInfo.Parser, new[]{ "GraphicsApiType", "SelectionReason" }, null, null, null, null)})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
