using EvveMex.Video;

namespace EvveMex.Tests
{
    /// <summary>
    /// The NVR of the shipped sample recorders file (stubs/CalraNia.Sdk/recorders.xml).
    /// </summary>
    internal static class SampleRecorder
    {
        public static BrabeNiaServerConfig Nvr(string password = "admin")
        {
            return new BrabeNiaServerConfig(BrabeNiaServerConfig.BrabeNiaServerType.NVR, "localhost", 8000, "admin", password);
        }
    }
}
