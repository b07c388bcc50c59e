using System.ComponentModel;

namespace BELNOLIO.Settings
{
    /// <summary>
    /// Gemensamma Belnolio inställningar.
    /// </summary>   
    public class CommonBelnolioSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// All path properties start as empty strings, not null, until a setter assigns them.
        /// </summary>
        public CommonBelnolioSettings()
        {
            companypath = string.Empty;
            adkpath = string.Empty;
            commonfiles = string.Empty;
        }

        /// <summary>
        /// Each setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged. The name passed must match the property name for bindings to react.
        /// </summary>
        public string ProgramPath
        {
            get
            {
                return programpath;
            }
            set
            {
                programpath = value;
                FirePropertyChanged("ProgramPath");
            }
        }

        /// <summary>
        /// Mapp där alla data, konfigurationer, cache osv finns.
        /// </summary>
        public string CompanyPath
        {
            get
            {
                return companypath;
            }
            set
            {
                companypath = value;
                FirePropertyChanged("CompanyPath");
            }
        }

        /// <summary>
        /// Mapp med data som är "global" för alla företag. Generella data
        /// som t ex "globala" inställningar mm ska ligga i denna mapp.
        /// </summary>
        public string CommonFiles
        {
            get
            {
                return commonfiles;
            }
            set
            {
                commonfiles = value;
                FirePropertyChanged("CommonFiles");
            }
        }

        public string AdkPath
        {
            get
            {
                return adkpath;
            }
            set
            {
                adkpath = value;
                FirePropertyChanged("AdkPath");
            }
        }

        /// <summary>
        /// Raised after the field is updated, so handlers read the new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private string companypath = string.Empty;
        private string adkpath = string.Empty;
        private string commonfiles = string.Empty;
        private string programpath = string.Empty;

        /// <summary>
        /// Skickas händelse som property changed nu.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void FirePropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
