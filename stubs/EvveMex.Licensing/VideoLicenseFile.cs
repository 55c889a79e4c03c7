// Stand-in for the licence library, whose licensing server can't be had. It always refuses: trial
// mode, no licences and no trial days left. It reads and writes no licence file.
namespace EvveMex.Licensing
{
    public class VideoLicenseFile
    {
        public void Initialize(string licenseFilePath, string password)
        {
        }

        public bool IsInTrialMode
        {
            get { return true; }
        }

        public int TotalLicenseCount
        {
            get { return 0; }
        }

        public int TrialPeriod
        {
            get { return 0; }
        }

        public void Dispose()
        {
        }
    }
}
