// Stand-in for OpenNETCF.IO.DriveInfo of the Smart Device Framework: the sizes of a storage
// volume. It hands on to System.IO.DriveInfo for the host's mounted volumes.
namespace OpenNETCF.IO
{
    public class DriveInfo
    {
        private readonly System.IO.DriveInfo drive;

        private DriveInfo(System.IO.DriveInfo drive)
        {
            this.drive = drive;
        }

        public static DriveInfo[] GetDrives()
        {
            System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            DriveInfo[] result = new DriveInfo[drives.Length];
            for (int i = 0; i < drives.Length; i++)
            {
                result[i] = new DriveInfo(drives[i]);
            }
            return result;
        }

        public long TotalFreeSpace
        {
            get { return drive.TotalFreeSpace; }
        }

        public long TotalSize
        {
            get { return drive.TotalSize; }
        }
    }
}
