/*
 * Keeps a set of runtime settings in one state object that is loaded from a data store when the
 * module is built, and hands that state to a persister together with the store's save method. Each
 * property getter reads the observable's current state without locking. Each setter takes the
 * observable's sync root and compares the new value with the stored one. It calls Mutate only when
 * they differ, so writing an unchanged value produces no mutation. Enabled implicit instance
 * layers are kept as map keys and are managed through ChangeLayerUse.
 */
using Google.Draroro.Scoping;
using Google.Draroro.Scoping.BssStages;
using Google.Draroro.Service.RuntimeSettings;
using Google.Draroro.Service.V1;
using Google.Draroro.Utils;
using Google.Play.Games.DataStore;
using Google.Play.Games.Logging;
using Google.Play.Games.Metrics;
using Google.Play.Games.Observables;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Google.Draroro.Service.RuntimeSettings
{
    /// <summary>
    /// This module is meant to store ephemeral's running state, i.e. "runtime" settings.
    /// Every change is persisted to the data store.
    /// </summary>
    public sealed class RuntimeSettingsModule : Module<Runnable>, IRuntimeSettingsModuleTestInterface, IRuntimeSettingsModule
    {
        /// <summary>
        /// Loads the saved state and wraps it in a synchronized observable. It then starts the
        /// persister on that observable, passing dataStore.SaveAsync as the save step and the
        /// module's shutdown token to bound its run.
        /// </summary>
        public RuntimeSettingsModule(
            IDataStore dataStore, IStatePersister statePersister)
        {
            Require.NotNull(dataStore);
            Require.NotNull(statePersister);

            _mutableStateObservable = new MutableProtoObservable<RuntimeSettingsModuleState>(
                dataStore.Load<RuntimeSettingsModuleState>(),
                synchronized: true);

            statePersister.Run(_mutableStateObservable, dataStore.SaveAsync, ModuleShutdownToken);
        }

        /// <summary>
        /// Setters lock on the observable's own sync root rather than a separate object, so their
        /// compare-then-mutate steps share one lock with the observable.
        /// </summary>
        private object RuntimeSettingsLock => _mutableStateObservable.SyncRoot;

        public IStateObservable<RuntimeSettingsModuleState> ObservableRuntimeSettingsModuleState => _mutableStateObservable.AsStateObservable;

        /// <summary>
        /// Returns the observable's current snapshot. Getters call this without the lock, so a read
        /// can run alongside a setter.
        /// </summary>
        private RuntimeSettingsModuleState State => _mutableStateObservable.GetCurrentState();

        /// <summary>
        /// Test hook, reachable only through the test interface, that delegates to the observable's
        /// test helper so tests can wait before asserting.
        /// </summary>
        Task<bool> IRuntimeSettingsModuleTestInterface.WaitUntilIdleAsync() =>
            _mutableStateObservable.ForTests.WaitUntilIdleAsync();

        public bool ClientLoggingVerbose
        {
            get => State.ClientLoggingVerbose;
            set
            {
                // The lock is held until the setter returns, so the comparison and the mutation
                // form one step with respect to other setters.
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.ClientLoggingVerbose != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.ClientLoggingVerbose = value;
                        return true;
                    });
                }
            }
        }

        /// <summary>
        /// Nullable comparison uses lifted operators: a stored null and a new value of 5 differ, so
        /// a mutation runs. Setting null over null does not.
        /// </summary>
        public uint? RefreshRateOverride
        {
            get => State.RefreshRateOverride;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.RefreshRateOverride != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.RefreshRateOverride = value;
                        return true;
                    });
                }
            }
        }

        public RuntimeSettingsModuleState.Types.GraphicsStackOverrideMode GraphicsStackOverrideMode
        {
            get => State.GraphicsStackOverrideMode;

            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.GraphicsStackOverrideMode != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.GraphicsStackOverrideMode = value;
                        return true;
                    });
                }
            }
        }

        public long? VulkanDeviceOverrideLuid
        {
            get => State.VulkanDeviceOverrideLuid;

            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.VulkanDeviceOverrideLuid != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.VulkanDeviceOverrideLuid = value;
                        return true;
                    });
                }
            }
        }

        public long? EarliestSecurityScanTimestampMs
        {
            get => State.EarliestSecurityScanTimestampMs;

            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.EarliestSecurityScanTimestampMs != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.EarliestSecurityScanTimestampMs = value;
                        return true;
                    });
                }
            }
        }

        /// <summary>
        /// ToHashSet builds a new set from the current keys, so later changes to the state do not
        /// show up in a set already returned.
        /// </summary>
        public HashSet<string> GetEnabledImplicitInstanceLayers() =>
            State.EnabledImplicitInstanceLayers.Keys.ToHashSet();

        public void ChangeLayerUse(string layerName, bool enable)
        {
            using var _ = Lock.On(RuntimeSettingsLock);
            // Returns early when the layer is already in the requested state. For example,
            // enable=true with the key already present counts as a match, so a warning is logged
            // and state is left untouched.
            if (State.EnabledImplicitInstanceLayers.ContainsKey(layerName) == enable)
            {
                _log.Warn($"Trying to {enable:enable already enabled|disable already disabled}", $"layer {layerName}.");
                return; // Nothing to do.
            }

            // Mutate hands out the mutable state through the out parameter and returns a
            // disposable. The using keeps that mutation open until the method ends, so the map
            // edits below happen inside it, still under the lock taken above.
            using var m = _mutableStateObservable.Mutate(out var state);
            if (enable)
            {
                // The map is used as a set: presence of the key means enabled, and the stored
                // value is always true.
                state.EnabledImplicitInstanceLayers[layerName] = true;
            }
            else
            {
                // Disabling removes the key, so a disabled layer leaves no entry behind.
                state.EnabledImplicitInstanceLayers.Remove(layerName);
            }
        }

        /// <summary>
        /// Reads key presence only, matching how ChangeLayerUse records enabled layers.
        /// </summary>
        public bool IsVulkanInstanceLayerEnabled(string layerName) =>
            State.EnabledImplicitInstanceLayers.ContainsKey(layerName);

        /// <summary>
        /// The stored value and the exposed value are different types. Reads convert with
        /// ToSurfaceDisplayRatio, writes convert back with ToKiwiDisplayRatio, and the change check
        /// compares in the exposed form.
        /// </summary>
        public KiwiVmDisplayState.Types.DisplayRatio DisplayRatio
        {
            get => State.DisplayRatio.ToSurfaceDisplayRatio();
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.DisplayRatio.ToSurfaceDisplayRatio() != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.DisplayRatio = value.ToKiwiDisplayRatio();
                        return true;
                    });
                }
            }
        }

        public DisplaySize DisplaySize
        {
            // A missing stored size is returned as a fresh default instance instead of null.
            get => State.DisplaySize ?? new DisplaySize();
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                // Uses the static object Equals, which handles a null stored value. Because the
                // getter substitutes a default for null, setting a new default DisplaySize while
                // the stored value is null still counts as a change and is written.
                if (!Equals(State.DisplaySize, value))
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.DisplaySize = value;
                        return true;
                    });
                }
            }
        }

        public App.Types.MouseInputMode MouseInputMode
        {
            get => State.MouseInputMode;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.MouseInputMode != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.MouseInputMode = value;
                        return true;
                    });
                }
            }
        }

        public bool WhpxHasBeenActivated
        {
            get => State.WhpxHasBeenActivated;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.WhpxHasBeenActivated != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.WhpxHasBeenActivated = value;
                        return true;
                    });
                }
            }
        }

        /// <summary>
        /// String != compares by value, so assigning an equal string built elsewhere does not
        /// trigger a mutation.
        /// </summary>
        public string ClientStartupDetailsPagePackageName
        {
            get => State.ClientStartupDetailsPagePackageName;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.ClientStartupDetailsPagePackageName != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.ClientStartupDetailsPagePackageName = value;
                        return true;
                    });
                }
            }
        }

        public bool SystemIncompatibilityBypassed
        {
            get => State.SystemIncompatibilityBypassed;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.SystemIncompatibilityBypassed != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.SystemIncompatibilityBypassed = value;
                        return true;
                    });
                }
            }
        }

        public string ContinuationDeepLink
        {
            get => State.ContinuationDeepLink;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.ContinuationDeepLink != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.ContinuationDeepLink = value;
                        return true;
                    });
                }
            }
        }

        public DeveloperModeState DeveloperModeState
        {
            get => State.DeveloperModeState;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                // Compared with Equals rather than !=, so the check follows the type's Equals
                // override.
                if (!Equals(State.DeveloperModeState, value))
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.DeveloperModeState = value;
                        return true;
                    });
                }
            }
        }

        public VmShape CurrentVmShape
        {
            get => State.CurrentVmShape;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.CurrentVmShape != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.CurrentVmShape = value;
                        return true;
                    });
                }
            }
        }

        /// <summary>
        /// Same lifted-nullable rule as RefreshRateOverride: any switch between null and a number,
        /// or between two different numbers, causes a write.
        /// </summary>
        public int? VcpuVmshape
        {
            get => State.VcpuVmshape;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.VcpuVmshape != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.VcpuVmshape = value;
                        return true;
                    });
                }
            }
        }

        public int? MaxmemVmshape
        {
            get => State.MaxmemVmshape;
            set
            {
                using var _ = Lock.On(RuntimeSettingsLock);
                if (State.MaxmemVmshape != value)
                {
                    _mutableStateObservable.Mutate(state =>
                    {
                        state.MaxmemVmshape = value;
                        return true;
                    });
                }
            }
        }

        /// <summary>
        /// Shared logger for the type, used by ChangeLayerUse to report redundant enable or disable
        /// requests.
        /// </summary>
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Single owner of the settings state. Every getter reads from it, every setter mutates it,
        /// and the persister started in the constructor is given it.
        /// </summary>
        private readonly MutableProtoObservable<RuntimeSettingsModuleState> _mutableStateObservable;
    }
}
