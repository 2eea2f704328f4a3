using Google.Play.Games.Metrics;
using Mode = Google.Play.Games.Metrics.GraphicsApiType;

namespace Google.Draroro.Service.RuntimeSettings
{
public static class GraphicsApiTypeExtensions
{
    /// <returns> True if the guest uses Vulkan to render frames against a surface backed by host </returns>
    public static bool HostUsesVulkan(this GraphicsApiType mode) => mode == Mode.AngleGuestVulkan || mode == Mode.Nexus;

    /// <summary>
    /// Never returns null.
    /// </summary>
    public static string GetDescription(this GraphicsApiType mode)
    {
        switch (mode)
        {
            case Mode.AngleGuestVulkan:
                return "Guest Angle Vulkan";
            case Mode.AngleHost:
                return "Host Angle D3d11";
            case Mode.Nexus:
                return "Guest Angle Nexus";
            // Any other value, including ones added to the enum later, falls back to this text
            // rather than throwing.
            default:
                return "Unknown mode";
        }
    }
}
}
