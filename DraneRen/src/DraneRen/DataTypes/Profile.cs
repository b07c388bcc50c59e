/*
 * Base for serializable settings profiles. It holds a name, a type, a base folder and a company
 * number, and raises change notification when BaseFolder is set. XmlInclude names AppSettings so
 * the serializer can handle that subclass where a Profile is expected.
 */
using DraneRen.Helpers;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DraneRen.DataTypes
{
    [Serializable()]
    [XmlInclude(typeof(AppSettings))]
    public abstract class Profile : INotifyPropertyChanged 
    {
        private string vismapath = string.Empty;
        private string baseFolder = string.Empty;

        public Profile()
        {
            // New profiles start with the name "Ny profil", which ProfileDisplayName shows until
            // the profile is renamed.
            this.ProfileName = "Ny profil";
        }

        public string ProfileName { get; set; }

        public ProfileType ProfileType { get; set; }

        public string ProfileDisplayName
        {
            get {
                return string.Format("{0}", this.ProfileName);
            }
        }

        public string BaseFolder
        {
            get { return this.baseFolder; }
            set
            {
                this.baseFolder = value;
                this.FirePropertyChanged("BaseFolder");
            }
        }

        public string CompanyNo { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string propertyName)
        {
            // No event is raised when nothing is subscribed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
