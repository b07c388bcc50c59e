/*
 * Upload settings that add nothing to the shared FTP fields. Clone returns them as an
 * FtpPutSettings.
 */
namespace BELNOLIO.Helpers.FTP
{
    public class FtpPutSettings : FtpBaseSettings
    {
        public override object Clone()
        {
            FtpPutSettings cloned = new FtpPutSettings();

            CloneCopyData(cloned);
            return cloned;
        }
    }

}
