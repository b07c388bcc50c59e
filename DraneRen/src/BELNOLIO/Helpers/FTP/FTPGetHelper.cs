/*
 * Downloads files from an FTP folder into a local folder. GetFiles asks the server for a name
 * listing (NLST) and keeps only the names that match the Settings.Filter regular expression. For
 * each name it then issues a separate RETR download and, when Settings.DeleteFile is set, a
 * delete. Every request builds its address from Settings through GetNiceHost and CreateFileURI,
 * and logs in with Settings.Username and Settings.Password. A failure while listing propagates to
 * the caller. A failure for one file is logged under that file's log category, and the loop moves
 * on to the next file.
 */
using BELNOLIO.Settings;
using DraneRen.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace BELNOLIO.Helpers.FTP
{
    public class FtpGetHelper
    {
        public FtpGetSettings Settings { get; set; }

        public FtpGetHelper()
        {
            // Starts from the FtpGetSettings defaults. Callers replace or edit Settings before
            // calling GetFiles or Test.
            Settings = new FtpGetSettings();
        }

        public void GetFiles(string destfolder)
        {
            LogController.Instance.NewMessage("Listar filer på FTP");

            // Errors from the listing are not caught here, so nothing is downloaded when the
            // listing fails.
            List<string> filelist = GetFileList();

            LogController.Instance.NewMessage(String.Format("Listan innehöll {0} träffar.", filelist.Count));

            foreach (string file in filelist)
            {
                string currentsavefile = file;

                //return only filename from list
                int lastslash = file.LastIndexOf("/");

                // Listed names may carry a directory part, and only the text after the last slash
                // is used. For example, "in/a.xml" becomes "a.xml", and CreateFileURI then
                // resolves that bare name against the configured path.
                if (-1 != lastslash)
                {
                    currentsavefile = file.Substring(lastslash + 1);
                }

                try
                {
                    LogController.Instance.CategoryOpen(currentsavefile);

                    // The file is deleted only after GetFile returns without throwing, so a failed
                    // download leaves the remote file in place.
                    GetFile(currentsavefile, destfolder);

                    if (Settings.DeleteFile)
                    {
                        try
                        {
                            LogController.Instance.NewMessage("Tar bort fil från FTP");
                            DeleteFileFromFTP(currentsavefile);
                        }
                        catch (Exception e)
                        {
                            LogController.Instance.ItemError("Misslyckades att ta bort fil från FTP:n" + currentsavefile + " " + e.Message);
                        }
                    }
                }
                catch (Exception exe)
                {
                    LogController.Instance.ItemError("Misslyckades att hämta fil: " + currentsavefile + " " + exe.Message);
                }
                finally
                {
                    // Runs on success and failure alike, so each CategoryOpen is paired with a
                    // close.
                    LogController.Instance.CategoryClose(currentsavefile);
                }
            }
        }

        /// <summary>
        /// Ta bort fil på FTP
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool DeleteFileFromFTP(string filename)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(CreateFileURI(filename));

                request.Credentials = new NetworkCredential
                                          {
                                              UserName = Settings.Username,
                                              Password = Settings.Password
                                          };

                request.Method = WebRequestMethods.Ftp.DeleteFile;
                request.UseBinary = true;
                request.UsePassive = Settings.PassiveMode;
                request.KeepAlive = false;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    try
                    {
                        LogController.Instance.NewMessage(String.Format("Response: {0}", response.StatusCode));
                    }
                    finally
                    {
                        response.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Failure is logged here and returned as false rather than thrown.
                LogController.Instance.ItemError("Kunde inte ta bort fil: " + e.Message);
                return false;
            }
            return true;
        }

        private string GetFile(string filename, string folder)
        {
            // Validated first, so an unusable name throws before any connection is opened.
            string localfilename = GetLocalFilename(filename, folder);

            FtpWebRequest serverRequest = (FtpWebRequest)WebRequest.Create(CreateFileURI(filename));
            serverRequest.Credentials = new NetworkCredential
                                            {
                                                UserName = Settings.Username,
                                                Password = Settings.Password
                                            };
            serverRequest.Method = "RETR";
            serverRequest.UseBinary = true;
            serverRequest.UsePassive = Settings.PassiveMode;
            serverRequest.KeepAlive = false;

            using (FtpWebResponse response = (FtpWebResponse)serverRequest.GetResponse())
            {
                Stream sm = response.GetResponseStream();
                try
                {
                    BinaryReader reader = new BinaryReader(sm);
                    try
                    {
                        // FileMode.Create overwrites any local file of the same name. The data is
                        // copied in 4096-byte blocks until Read returns 0.
                        BinaryWriter writer = new BinaryWriter(new FileStream(localfilename, FileMode.Create, FileAccess.ReadWrite));
                        try
                        {
                            byte[] buffer = new byte[4096];
                            int count;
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
                    finally
                    {
                        reader.Close();
                    }
                }
                finally
                {
                    response.Close();
                }
            }
            return localfilename;
        }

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

        private static string GetLocalFilename(string filename, string folder)
        {
            // Rejects empty names and names with a directory part, where Path.GetFileName differs
            // from the input. It also rejects "." and "..", so the result always lies directly
            // inside folder.
            if (string.IsNullOrEmpty(filename)
                || Path.GetFileName(filename) != filename
                || filename == "."
                || filename == "..")
            {
                throw new Exception("Ogiltigt filnamn: " + filename);
            }
            // Joined with a backslash, so folder "C:\in" and "a.xml" give "C:\in\a.xml".
            return folder + @"\" + filename;
        }

        /// <summary>
        /// Test
        /// </summary>
        public void Test()
        {
            try
            {
                // Only lists the matching files and logs the count. Any error, including a
                // connection failure, is logged as a message rather than thrown.
                LogController.Instance.NewMessage("Hämtar filer");

                List<string> filelist = GetFileList();

                LogController.Instance.NewMessage(String.Format("Hittade {0:d} filer", filelist.Count));
            }
            catch (Exception exe)
            {
                LogController.Instance.NewMessage("Ett fel uppstod: " + exe.Message);
            }
        }

        private List<string> GetFileList()
        {
            FtpWebRequest request =
                (FtpWebRequest)WebRequest.Create(GetNiceHost());

            request.Credentials = new NetworkCredential
                                      {
                                          UserName = Settings.Username,
                                          Password = Settings.Password
                                      };

            // NLST returns one name per line without size or date details, which matches the
            // line-by-line loop below.
            request.Method = "NLST";
            request.UsePassive = Settings.PassiveMode;
            request.KeepAlive = false;

            FtpWebResponse response =
                (FtpWebResponse)request.GetResponse();

            List<string> list = new List<string>();

            try
            {
                using (StreamReader responseReader =
                    new StreamReader(response.GetResponseStream()))
                {
                    try
                    {
                        Regex regex = null;

                        // A blank filter keeps every name; a null Filter throws on Trim. A
                        // non-blank filter is compiled as a regular expression and tested against
                        // the whole line, so a match anywhere counts unless the pattern is
                        // anchored, as the default "\.xml$" is.
                        if (Settings.Filter.Trim() != string.Empty)
                        {
                            regex = new Regex(Settings.Filter);
                        }

                        string line = responseReader.ReadLine();
                        while (line != null)
                        {
                            if (regex != null)
                            {
                                if (regex.Match(line).Success)
                                {
                                    list.Add(line);
                                }
                            }
                            else
                            {
                                list.Add(line);
                            }
                            line = responseReader.ReadLine();
                        }
                    }
                    finally
                    {
                        responseReader.Close();
                    }
                }
            }
            finally
            {
                response.Close();
            }

            return list;
        }

        private string GetNiceHost()
        {
            string nicehost = string.Empty;
            // A host that already starts with "ftp:" is used as it stands; otherwise the scheme is
            // added. A null Hostname makes StartsWith throw. The port is always appended after the
            // host text.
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
