/*
 * Download settings. Besides the shared FTP fields, they hold whether to delete each file after
 * download and the name filter, which by default keep files and take names ending in .xml from the
 * root path.
 */
namespace BELNOLIO.Helpers.FTP
{
    public class FtpGetSettings : FtpBaseSettings
    {
        public FtpGetSettings()
        {
            DeleteFile = false;
            // GetFileList reads the filter as a regular expression.
            Filter = @"\.xml$";
            Path = "/";
        }

        public bool DeleteFile { get; set; }

        public string Filter { get; set; }

        public override object Clone()
        {
            FtpGetSettings cloned = new FtpGetSettings();

            CloneCopyData(cloned);

            cloned.DeleteFile = DeleteFile;
            cloned.Filter = Filter;
            cloned.Path = Path;

            return cloned;
        }
    }

}
