// Stand-in for the Torvotra host's plugin contract: the host side the plugin calls. Its licence
// answers always refuse (trial mode, no licences, no trial days left), and it holds no key, so it
// decrypts nothing.
namespace PluginViews
{
    public class HostObject
    {
        public HostObject(bool isCurrentMachineServiceMachine, string licenseFolderPath)
        {
            IsCurrentMachineServiceMachine = isCurrentMachineServiceMachine;
            LicenseFolderPath = licenseFolderPath;
        }

        public bool IsCurrentMachineServiceMachine { get; private set; }
        public string LicenseFolderPath { get; private set; }

        public bool IsPluginInTrialMode(short namespaceId)
        {
            return true;
        }

        public int GetPluginTotalLicenseCount(short namespaceId)
        {
            return 0;
        }

        public int GetPluginTrialPeriod(short namespaceId)
        {
            return 0;
        }

        public string DecryptString(string encrypted)
        {
            return string.Empty;
        }
    }
}
