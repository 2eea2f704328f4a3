/*
 * Converts display ratios in both directions between the VM's enum and the display surface's enum.
 * Landscape and Portrait carry across unchanged, and every other value becomes Unspecified. On
 * those three values the two methods undo each other, so Portrait survives a round trip.
 */
namespace Google.Draroro.Service.V1
{
    /// <summary>
    /// The VM and its display surface each have their own DisplayRatio enum; these map one to the
    /// other by name.
    /// </summary>
    public static class DisplayRatioExtensions
    {
        public static KiwiVmDisplayState.Types.DisplayRatio ToSurfaceDisplayRatio(this KiwiVmState.Types.DisplayRatio ratio)
        {
            switch (ratio)
            {
                case KiwiVmState.Types.DisplayRatio.Landscape:
                    return KiwiVmDisplayState.Types.DisplayRatio.Landscape;
                case KiwiVmState.Types.DisplayRatio.Portrait:
                    return KiwiVmDisplayState.Types.DisplayRatio.Portrait;
                // Unspecified and any other value, including a number outside the enum, land here,
                // so the conversion never throws.
                default:
                    return KiwiVmDisplayState.Types.DisplayRatio.Unspecified;
            }
        }

        public static KiwiVmState.Types.DisplayRatio ToKiwiDisplayRatio(this KiwiVmDisplayState.Types.DisplayRatio ratio)
        {
            switch (ratio)
            {
                case KiwiVmDisplayState.Types.DisplayRatio.Landscape:
                    return KiwiVmState.Types.DisplayRatio.Landscape;
                case KiwiVmDisplayState.Types.DisplayRatio.Portrait:
                    return KiwiVmState.Types.DisplayRatio.Portrait;
                // Same fallback as the other direction.
                default:
                    return KiwiVmState.Types.DisplayRatio.Unspecified;
            }
        }
    }
}
