/*
 * Tests the runtime settings module end to end against a real file store in a temporary folder,
 * recording each published state in _observed and reading the saved JSON back through a second
 * store. The tests check that a change is observed and saved once and that an equal value
 * publishes nothing. They also cover how null and zero overrides differ, how layer changes and
 * repeats behave, whether saving stops at shutdown, that missing dependencies throw, and what each
 * graphics API type reports. Each test waits for delivery to go idle before asserting, because
 * observers run off the calling thread.
 */
using Google.Draroro.Service.RuntimeSettings;
using Google.Draroro.Service.V1;
using Google.Play.Games.DataStore;
using Google.Play.Games.Metrics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Google.Draroro.Service.RuntimeSettings.Tests
{
    public sealed class RuntimeSettingsModuleTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty folder,
        /// and Dispose deletes it with everything saved there.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

        private readonly List<RuntimeSettingsModuleState> _observed = new List<RuntimeSettingsModuleState>();

        private string SavedFile => Path.Combine(_folder, RuntimeSettingsModuleState.Descriptor.FullName + ".json");

        public void Dispose() => Directory.Delete(_folder, recursive: true);

        // Joined as the host joins them: a file store on the folder, a persister, the module.
        private RuntimeSettingsModule NewModule()
        {
            var module = new RuntimeSettingsModule(new FileDataStore(_folder), new StatePersister());
            // Subscribed after construction, so the loaded state is not recorded and _observed
            // holds only states published by later changes.
            module.ObservableRuntimeSettingsModuleState.Subscribe(state =>
            {
                _observed.Add(state);
                return Task.CompletedTask;
            });
            return module;
        }

        /// <summary>
        /// Fails the test when the module does not report idle, so the assertions that follow never
        /// read a state still being delivered.
        /// </summary>
        private static async Task WaitUntilIdle(IRuntimeSettingsModuleTestInterface module) =>
            Assert.True(await module.WaitUntilIdleAsync());

        /// <summary>
        /// Reads the file on disk through a fresh store rather than the module's memory; a missing
        /// file loads as a default message.
        /// </summary>
        private RuntimeSettingsModuleState Saved() => new FileDataStore(_folder).Load<RuntimeSettingsModuleState>();

        [Fact]
        public async Task ChangedSettingIsSavedAndObservedOnceAndAnEqualValueDoesNothing()
        {
            using var module = NewModule();

            module.ClientLoggingVerbose = true;
            await WaitUntilIdle(module);
            Assert.True(module.ClientLoggingVerbose);
            Assert.Single(_observed);
            Assert.True(Saved().ClientLoggingVerbose);

            module.DisplaySize = new DisplaySize { Width = 1920, Height = 1080 };
            await WaitUntilIdle(module);
            Assert.Equal(2, _observed.Count);
            Assert.Equal(1080, Saved().DisplaySize.Height);

            // With the file deleted, any save would make it reappear, so its absence together with
            // a count still at two shows that equal values neither publish nor save.
            File.Delete(SavedFile);
            module.ClientLoggingVerbose = true;
            module.DisplaySize = new DisplaySize { Width = 1920, Height = 1080 };
            await WaitUntilIdle(module);
            Assert.Equal(2, _observed.Count);
            Assert.False(File.Exists(SavedFile));
        }

        [Fact]
        public async Task OptionalOverrideKeepsNullApartFromZero()
        {
            using var module = NewModule();
            Assert.Null(module.RefreshRateOverride);

            // Zero counts as a set value, distinct from the initial null, so it is a change and is
            // saved as 0.
            module.RefreshRateOverride = 0;
            await WaitUntilIdle(module);
            Assert.Equal(0u, module.RefreshRateOverride);
            Assert.Equal(0u, Saved().RefreshRateOverride);

            // Clearing back to null is a second change, and the saved message then loads as null
            // again.
            module.RefreshRateOverride = null;
            await WaitUntilIdle(module);
            Assert.Null(Saved().RefreshRateOverride);
            Assert.Equal(2, _observed.Count);
        }

        [Fact]
        public async Task DisplayRatioIsSavedAsTheVmValueAndUnsetDisplaySizeReadsEmpty()
        {
            using var module = NewModule();
            // An unset size reads as an empty message, not null.
            Assert.Equal(new DisplaySize(), module.DisplaySize);

            module.DisplayRatio = KiwiVmDisplayState.Types.DisplayRatio.Portrait;
            await WaitUntilIdle(module);
            Assert.Equal(KiwiVmDisplayState.Types.DisplayRatio.Portrait, module.DisplayRatio);
            // The setter takes the surface's enum, but the saved state holds the VM's enum.
            Assert.Equal(KiwiVmState.Types.DisplayRatio.Portrait, Saved().DisplayRatio);
        }

        [Fact]
        public async Task ImplicitLayerChangesOnlyWhenItsUseChanges()
        {
            using var module = NewModule();
            var error = new StringWriter();
            TextWriter standardError = Console.Error;
            // Console.Error is redirected so the test can read the repeat warnings, and the
            // finally block restores it even when an assertion fails.
            Console.SetError(error);
            try
            {
                module.ChangeLayerUse("X", true);
                // Enabling a layer that is already enabled publishes nothing, so only one state is
                // observed, but it logs a warning.
                module.ChangeLayerUse("X", true);
                await WaitUntilIdle(module);
                Assert.Single(_observed);
                Assert.True(module.IsVulkanInstanceLayerEnabled("X"));
                Assert.Contains("Trying to enable already enabled layer X.", error.ToString());

                // Clearing the returned set leaves the module's layers as they were, so callers
                // get a copy.
                module.GetEnabledImplicitInstanceLayers().Clear();
                Assert.Equal(new HashSet<string> { "X" }, module.GetEnabledImplicitInstanceLayers());

                module.ChangeLayerUse("X", false);
                module.ChangeLayerUse("X", false);
                await WaitUntilIdle(module);
                Assert.Equal(2, _observed.Count);
                Assert.False(module.IsVulkanInstanceLayerEnabled("X"));
                Assert.Empty(Saved().EnabledImplicitInstanceLayers);
                Assert.Contains("Trying to disable already disabled layer X.", error.ToString());
            }
            finally
            {
                Console.SetError(standardError);
            }
        }

        [Fact]
        public async Task RestartLoadsWhatWasSavedBeforeShutdownOnly()
        {
            var first = NewModule();
            Assert.Equal(VmShape.Efficiency, first.CurrentVmShape);
            first.VcpuVmshape = 4;
            await WaitUntilIdle(first);
            // After Dispose, saving stops, so the change to 8 stays in memory only and the second
            // module loads 4.
            first.Dispose();
            first.VcpuVmshape = 8;
            await WaitUntilIdle(first);

            using var second = NewModule();
            Assert.Equal(4, second.VcpuVmshape);
            Assert.Equal(VmShape.Efficiency, second.CurrentVmShape);
        }

        [Fact]
        public void MissingDependencyThrows()
        {
            // Each dependency is checked on its own, and ParamName names the constructor parameter
            // that was null.
            Assert.Equal("dataStore", Assert.Throws<ArgumentNullException>(
                () => new RuntimeSettingsModule(null, new StatePersister())).ParamName);
            Assert.Equal("statePersister", Assert.Throws<ArgumentNullException>(
                () => new RuntimeSettingsModule(new FileDataStore(_folder), null)).ParamName);
        }

        /// <summary>
        /// Each row pairs a type with whether the host uses Vulkan and its description; Unspecified
        /// gives "Unknown mode".
        /// </summary>
        [Theory]
        [InlineData(GraphicsApiType.AngleGuestVulkan, true, "Guest Angle Vulkan")]
        [InlineData(GraphicsApiType.AngleHost, false, "Host Angle D3d11")]
        [InlineData(GraphicsApiType.Nexus, true, "Guest Angle Nexus")]
        [InlineData(GraphicsApiType.Unspecified, false, "Unknown mode")]
        public void GraphicsApiTypeTellsVulkanUseAndDescription(GraphicsApiType type, bool usesVulkan, string description)
        {
            Assert.Equal(usesVulkan, type.HostUsesVulkan());
            Assert.Equal(description, type.GetDescription());
        }
    }
}
