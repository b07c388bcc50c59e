/*
 * Uploads, renames and checks files and folders on an FTP server. Each operation is one
 * FtpWebRequest whose address comes from CreateFileURI and GetNiceHost and whose login comes from
 * Settings. Settings is not created by this class, so it must be assigned before any call, and an
 * empty Hostname makes every address build throw. PutFile, RenameFile and CreatePath log failures
 * and return false. CheckPath returns false only when the server reports the folder as
 * unavailable. Test reports success or the error through log messages.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using BELNOLIO.Settings;
using DraneRen.Controllers;

namespace BELNOLIO.Helpers.FTP
{
    public class FtpPutHelper
    {
        public FtpPutSettings Settings { get; set; }

        public bool RenameFile(string sourcefile, string destfilename)
        {
            try
            {
                // Only the file-name parts of source and target are used, so both names are
                // resolved inside the configured FTP path.
                string trgfilename = Path.GetFileName(sourcefile);

                FtpWebRequest serverRequest = (FtpWebRequest)WebRequest.Create(CreateFileURI(trgfilename));

                serverRequest.Credentials = new NetworkCredential
                                                {
                                                    UserName = Settings.Username,
                                                    Password = Settings.Password
                                                };

                serverRequest.Method = "RENAME";
                serverRequest.RenameTo = Path.GetFileName(destfilename);

                using (FtpWebResponse response = (FtpWebResponse)serverRequest.GetResponse())
                {
                    try
                    {
                        LogController.log.Debug(
                            string.Format(
                                "Response status: ({1:d}) {0:s}",
                                response.StatusDescription,
                                response.StatusCode));
                    }
                    finally
                    {
                        response.Close();
                    }
                }

                return true;
            }
            catch (Exception exe)
            {
                LogController.Instance.FileError("Failed to rename item: " + exe.Message);
                return false;
            }
        }

        /// <summary>
        /// Kolla att projektkatalogen finns. Om den saknas returneras false.
        /// </summary>
        /// <returns>Katalog finns: Ja=True, Nej=False.</returns>
        public bool CheckPath()
        {
            // An empty file name makes the address point at the configured folder itself.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(CreateFileURI(string.Empty));

            request.Credentials = new NetworkCredential
                                      {
                                          UserName = Settings.Username,
                                          Password = Settings.Password
                                      };

            request.Method = WebRequestMethods.Ftp.ListDirectory;

            try
            {
                request.GetResponse().Close();
            }
            catch (WebException we)
            {
                // Only a "file unavailable" reply gives false. Any other WebException, including
                // one with no server response, falls through to true. Exceptions that are not
                // WebExceptions propagate.
                FtpWebResponse response = (FtpWebResponse)we.Response;

                if (response?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skapa projektkatalogen på FTP.
        /// </summary>
        public bool CreatePath()
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(CreateFileURI(string.Empty));

            request.Credentials = new NetworkCredential
                                      {
                                          UserName = Settings.Username,
                                          Password = Settings.Password
                                      };

            request.Method = WebRequestMethods.Ftp.MakeDirectory;

            try
            {
                request.GetResponse().Close();
            }
            catch (WebException we)
            {
                FtpWebResponse response = (FtpWebResponse)we.Response;
                LogController.Instance.AddEventDebug("FTP.CreatePath", we.Message);
                // Any WebException is logged as debug and reported as false, whatever the server's
                // reply was.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses reflection on FtpWebRequest's non-public method table to set bit 8 (value 256) in
        /// the flags of every known FTP method. The change is made to static data, so it affects
        /// all later FtpWebRequest instances in the process, not only those of this class. If one
        /// of the named non-public fields does not exist, GetField returns null and the next member
        /// access throws NullReferenceException.
        /// </summary>
        private static void SetMethodRequiresCWD()
        {
            var t = typeof(FtpWebRequest).GetField("m_MethodInfo", BindingFlags.NonPublic | BindingFlags.Instance).FieldType;

            var methodInfos = (Array)t.GetField("KnownMethodInfo", BindingFlags.NonPublic | BindingFlags.Static
            ).GetValue(null);

            var flagsField = t.GetField("Flags", BindingFlags.NonPublic | BindingFlags.Instance);

            const int MustChangeWorkingDirectoryToPathFlag = 1 << 8;

            foreach (var methodInfo in methodInfos)
            {
                var flags = (int)flagsField.GetValue(methodInfo) | MustChangeWorkingDirectoryToPathFlag;

                flagsField.SetValue(methodInfo, flags);
            }
        }

        public bool PutFile(string filename)
        {
            try
            {
                string trgfilename = Path.GetFileName(filename);

                FtpWebRequest serverRequest = (FtpWebRequest)WebRequest.Create(CreateFileURI(trgfilename));


                serverRequest.Credentials = new NetworkCredential
                                                {
                                                    UserName = Settings.Username,
                                                    Password = Settings.Password
                                                };
                serverRequest.Method = "STOR";

                serverRequest.UsePassive = Settings.PassiveMode;
                serverRequest.UseBinary = true;
                // FileInfo.Length throws when the local file does not exist. The outer catch turns
                // that into a logged false.
                serverRequest.ContentLength = new FileInfo(filename).Length;
                serverRequest.KeepAlive = true;
                // Systemets proxy ska inte användas, den orsakar fel vid postning av filer.
                serverRequest.Proxy = null;

                FtpWebResponse response = null;
                {
                    try
                    {
                        using (
                            FileStream reader = File.OpenRead(filename))
                        {
                            try
                            {
                                using (
                                    Stream writer = serverRequest.GetRequestStream())
                                {
                                    try
                                    {
                                        int count = 0;
                                        // Copied in 8096-byte blocks until Read returns 0.
                                        byte[] buffer = new byte[8096];
                                        while ((count = reader.Read(buffer, 0, buffer.Length)) > 0)
                                        {
                                            writer.Write(buffer, 0, count);
                                        }
                                    }
                                    finally
                                    {
                                        writer.Close();
                                    }

                                }
                            }
                            finally
                            {
                                reader.Close();
                            }
                        }
                        // Svaret hämtas efter att filen skrivits; hämtas det först skickas filen tom.
                        response = (FtpWebResponse)serverRequest.GetResponse();
                    }
                    finally
                    {
                        // response stays null if writing or GetResponse threw, hence the
                        // null-conditional close. The exception still reaches the outer catch.
                        response?.Close();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogController.log.Debug(ex.Message, ex);
                LogController.Instance.FileError("Failed to put item: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Test
        /// </summary>
        public void Test()
        {
            try
            {
                LogController.Instance.NewMessage("Ansluter FTP");

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(CreateFileURI(string.Empty));

                request.Credentials = new NetworkCredential
                                          {
                                              UserName = Settings.Username,
                                              Password = Settings.Password
                                          };

                // PWD only exercises the connection and login. The server's welcome message is
                // then logged from the reply.
                request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    try
                    {
                        LogController.Instance.NewMessage("Ansluten: " + response.WelcomeMessage);
                    }
                    finally
                    {
                        response.Close();
                    }
                }

                LogController.Instance.NewMessage("Anslutning OK");
            }
            catch (Exception exe)
            {
                LogController.Instance.NewMessage("Ett fel uppstod: " + exe.Message);
            }
        }

        /// <summary>
        /// Hämta fullständig lokal sökväg.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="folder"></param>
        /// <returns></returns>
        private static string GetLocalFilename(string filename, string folder)
        {
            // Plain concatenation with a backslash and no checks on the name.
            return folder + @"\" + filename;
        }

        /// <summary>
        /// Skapa ftp sökväg.
        /// OBS: appendar filen
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string CreateFileURI(string filename)
        {
            string host = GetNiceHost();
            StringBuilder sb = new StringBuilder(host);
            if (!host.EndsWith("/"))
            {
                sb.Append("/");
            }
            sb.Append(filename);

            return sb.ToString();
        }

        private string Createfileuri2(string filename)
        {
            // Builds a path from Settings.Path and the name without host, scheme or port. For
            // example, Path "/out" and "a.xml" give "/out/a.xml".
            return Settings.Path + "/" + filename;
        }

        private string GetNiceHost()
        {
            string nicehost = string.Empty;
            // A null or empty Hostname throws here, so every request method fails before
            // contacting a server.
            if (string.IsNullOrEmpty(Settings.Hostname))
            {
                throw new Exception("Inga inställningar har gjorts för FTP");
            }
            if (!Settings.Hostname.StartsWith("ftp:"))
            {
                nicehost = String.Format("ftp://{0:s}", Settings.Hostname);
            }
            else
            {
                nicehost = Settings.Hostname;
            }
            nicehost = nicehost + ":" + Settings.Port.ToString();

            if (!nicehost.EndsWith("/"))
            {
                nicehost = nicehost + "/";
            }
            return nicehost + Settings.Path;
        }
    }
}
