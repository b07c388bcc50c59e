/*
 * Shared FTP connection settings for the get and put settings classes: host, port, folder path,
 * passive mode, user name and password. The password is held twice, in plain and in encrypted
 * form, and each of the two setters keeps the other form in step through Encryption. Password is
 * excluded from XML serialization, so only the encrypted form is stored. Every setter except
 * PassiveMode's raises PropertyChanged. Subclasses copy these fields in their Clone through
 * CloneCopyData.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using BELNOLIO.Utils;

namespace BELNOLIO.Helpers.FTP
{
    /// <summary>
    /// Baseklass
    /// </summary>
    public class FtpBaseSettings : ICloneable
    {
        private string username = string.Empty;
        private string passwordplain = string.Empty;
        private string passwordencrypted = string.Empty;
        /// <summary>
        /// Has no initializer, so Hostname is null until it is set. Both FTP helpers need it set to
        /// build an address.
        /// </summary>
        private string hostname;
        /// <summary>
        /// Defaults to 21, the standard FTP control port.
        /// </summary>
        private int port = 21;
        private string path = "/";

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
                FirePropertyChanged("Path");
            }
        }

        public string Hostname
        {
            get
            {
                return hostname;
            }
            set
            {
                hostname = value;
                FirePropertyChanged("Hostname");
            }
        }

        public bool PassiveMode { get; set; }

        [XmlIgnore]
        public string Password
        {
            get
            {
                return passwordplain;
            }
            set
            {
                passwordplain = value;
                // An empty password is stored as an empty encrypted value rather than as an
                // encryption of the empty string.
                if (string.Empty != value)
                {
                    passwordencrypted = Encryption.EncryptString(value);
                }
                else
                {
                    passwordencrypted = string.Empty;
                }

                FirePropertyChanged("Password");
            }
        }

        public string PasswordEncrypted
        {
            get
            {
                return passwordencrypted;
            }
            set
            {
                passwordencrypted = value;
                // The plain form is first set to the incoming text. If decryption then throws, the
                // exception is swallowed and the plain password stays equal to the encrypted text.
                passwordplain = value;
                try
                {
                    if (value != string.Empty)
                    {
                        passwordplain = Encryption.DecryptString(value);
                    }
                }
                catch
                {
                }

                FirePropertyChanged("PasswordEncrypted");
            }
        }

        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
                FirePropertyChanged("Port");
            }
        }

        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
                FirePropertyChanged("Username");
            }
        }

        public virtual object Clone()
        {
            FtpBaseSettings cloned = new FtpBaseSettings();

            CloneCopyData(cloned);

            return cloned;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skickas händelse som property changed nu.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Writes the fields directly and bypasses the setters. No encryption, decryption or
        /// PropertyChanged events happen, and event subscribers are not copied.
        /// </summary>
        protected void CloneCopyData(FtpBaseSettings result)
        {
            result.hostname = hostname;
            result.PassiveMode = PassiveMode;
            result.passwordencrypted = passwordencrypted;
            result.passwordplain = passwordplain;
            result.path = path;
            result.port = port;
            result.username = username;
        }
    }
}
