using System;
using System.IO;

namespace DraneRen.Models
{
    /// <summary>
    /// FileResource ger en tempfil som sedan tas bort när den avallokeras.
    /// </summary>
    public sealed class FileResource : IDisposable
    {
        public string Filename { get; set; }

        /// <summary>
        /// Skapar tempfilen.
        /// </summary>
        public FileResource()
        {
            // GetTempFileName creates an empty file on disk, so a file exists from construction
            // on.
            Filename = System.IO.Path.GetTempFileName();
        }

        /// <summary>
        /// Vid avallokering tar vi bort filen (garanterar att filen blir borttagen).
        /// </summary>
        ~FileResource()
        {
            // The file is deleted only when this object is finalized, so it stays on disk until
            // the garbage collector runs.
            if (File.Exists(Filename))
            {
                File.Delete(Filename);
            }
        }

        public void Dispose()
        {
           
        }
    }
}
