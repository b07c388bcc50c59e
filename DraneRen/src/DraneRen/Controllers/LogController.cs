using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;

namespace DraneRen.Controllers
{

    /// <summary>
    /// Loggar händelser.
    /// </summary>  
    public class LogController
    {

        private Models.LogModel model;

        /// <summary>
        /// One shared log4net logger for the whole program, named after Program.
        /// </summary>
        public static readonly ILog log = LogManager.GetLogger(typeof(Program));


        /// <summary>
        /// Meddelande som loggas som första meddelande.
        /// </summary>
        private static String MessageStart = "Start";


        /// <summary>
        /// Meddelande som loggas som sista meddelande.
        /// </summary>
        private static String MessageStop = "Avslutad";


        /// <summary>
        /// Meddelande som loggas när Visma Administration öppnas.
        /// </summary>
        private static String MessageAdminOpen = "Ansluter till Visma Administration";


        /// <summary>
        /// Meddelande som loggas när Visma Administration stängs.
        /// </summary>
        private static String MessageAdminClose = "Stänger anslutning till Visma Administration";


        /// <summary>
        /// Objekt för att hantera Singleton-mönstret.
        /// </summary>
        private static LogController ctrl = null;


        /// <summary>
        /// Startar ett nytt log-artikel.
        /// </summary>
        public void StartLog()
        {
            // StartLog and EndLog both use MessageStart, so the category opened here is the one
            // closed there.
            this.CategoryOpen(MessageStart);
        }


        /// <summary>
        /// Avslutade på log-artikel.
        /// </summary>
        public void EndLog()
        {
            this.CategoryClose(MessageStart);
            this.NewMessage(MessageStop);
        }


        /// <summary>
        /// Evenemang för att visa progressbar.
        /// </summary>
        public void ProgressStatusEvent(string eventname)
        {            
            // Each raise below is followed by Application.DoEvents, which lets the form repaint
            // during long work on the UI thread. Handlers can run re-entrantly while that happens.
            if (this.OnProgressStatus != null)
            {
                this.OnProgressStatus(eventname);
                Application.DoEvents();
            }
        }


        public void OpenAdmin()
        {
            CategoryOpen(MessageAdminOpen);
        }


        public void CloseAdmin()
        {
            this.CategoryClose(MessageAdminClose);
        }


        /// <summary>
        /// Konfigurerar log4net.
        /// </summary>
        public static void Init()
        {
            // Reads the log4net section from the application config, so it must run after
            // SetupController has created that config.
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Evenemang för hantering av nya kategorier.
        /// </summary>
        public event OnNewCategoryHandler OnNewCategoryStart;

        /// <summary>
        /// Evenemang för hantering av avslutade kategorier.
        /// </summary>
        public event OnNewCategoryHandler OnNewCategoryStop;

        /// <summary>
        /// Evenemang för hantering av nya filer.
        /// </summary>
        public event OnNewFileHandler OnNewFile;

        /// <summary>
        /// Evenemang för hantering av status för bearbetning.
        /// </summary>
        public event OnProgressStatusHandler OnProgressStatus;

        /// <summary>
        /// Evenemang för att visa progressbar.
        /// </summary>
        public event OnProgressNonsenseHandler OnProgressNonsense;

        /// <summary>
        /// Evenemang för hantering av nya artiklar.
        /// </summary>
        public event OnNewItemHandler OnNewItem;

        /// <summary>
        /// Evenemang för hantering av nya meddelanden.
        /// </summary>
        public event OnNewMessageHandler OnNewMessage;

        /// <summary>
        /// Evenemang för hantering av avslutade artiklar.
        /// </summary>
        public event OnItemCloseHandler OnItemClose;

        /// <summary>
        /// Evenemang för hantering av start på event, som ska hanteras av progressbar.
        /// </summary>
        public event OnProgressEventBeginHandler OnProgressEventBegin;

        /// <summary>
        /// Evenemang för hantering av stop på event, som ska hanteras av progressbar.
        /// </summary>
        public event OnProgressEventCloseHandler OnProgressEventClose;

        /// <summary>
        /// Evenemang för hantering av framsteg, som ska hanteras av progressbar.
        /// </summary>
        public event OnProgressEventStepHandler OnProgressEventStep;

        /// <summary>
        /// Evenemang för hantering av profilsbyte.
        /// </summary>
        public event OnProfileChangedHandler OnProfileChanged;

        /// <summary>
        /// Evenemang for hantering av vismaforetagsbyte
        /// </summary>
        public event OnVismaCompanyChangedHandler OnVismaCompanyChanged;

        /// <summary>
        /// Evenemang för hantering av felhantering av artiklar.
        /// </summary>
        public event OnItemErrorHandler OnItemError;

        /// <summary>
        /// Evenemang för hantering av avslutande av filer, datainsamling.
        /// </summary>
        public event OnFileCloseHandler OnFileClose;

        /// <summary>
        /// Evenemang för hantering av felhanterering av filer.
        /// </summary>
        public event OnFileErrorHandler OnFileError;


        #region Properties

        /// <summary>
        /// Modellen som används av klassen.
        /// </summary>
        /// <value>
        /// Modellen som används av klassen.
        /// </value>
        public Models.LogModel Model
        {
            get
            {
                // Creates the model lazily on first access.
                if (model == null)
                {
                    CreateModel();
                }

                return model;
            }
        }


        /// <summary>
        /// Hämta aktuell instans av klassen.
        /// </summary>
        /// <value>
        /// Instansen av klassen.
        /// </value>
        public static LogController Instance
        {
            get
            {
                // Creates the instance lazily with no lock, so it relies on all callers using one
                // thread.
                if (ctrl == null)
                {
                    ctrl = new LogController();
                }

                if (ctrl.model == null)
                {
                    ctrl.CreateModel();
                }

                return ctrl;
            }
        }

        

        #endregion


        #region publik loggningsmetoder

        /// <summary>
        /// Loggar ett event.
        /// </summary>
        /// <param name="eventname">Namnet på eventet.</param>
        public virtual void AddEvent(String eventname)
        {
            // Also writes the message to the log file at Info level, through NewMessage.
            this.NewMessage(eventname);
        }


        /// <summary>
        /// Loggar ett event.
        /// </summary>
        /// <param name="eventname">Namnet på eventet.</param>
        /// <param name="eventcode">Eventkoden som ska loggas.</param>
        public virtual void AddEvent(String eventname, EventCode eventcode)
        {
            // The event code is not used; this logs the same way as the overload without it.
            this.NewMessage(eventname);
        }


        /// <summary>
        /// Loggar en debugg-rad.
        /// </summary>
        /// <param name="method">Metoden eventype initierades i.</param>
        /// <param name="eventname">Namnet på debuggraden.</param>
        public virtual void AddEventDebug(String method, String eventname)
        {
            // The s format specifier is valid for strings, so this produces "[method]:: event".
            string s = String.Format("[{0:s}]:: {1:s}", method, eventname);
            log.Debug(s);
        }
        #endregion

        #region Eventinitieringsmetoder

        /// <summary>
        /// Skapar ett evenemang för att signalera ny fil.
        /// </summary>
        /// <param name="filename">Ny fil</param>
        public void NewFile(String filename)
        {
            if (this.OnNewFile != null)
            {
                this.OnNewFile(filename);
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Initierar eventet OnNewItem.
        /// </summary>
        /// <param name="str">Strängen som ska sändas med.</param>
        public void NewItem(String str)
        {
            if (this.OnNewItem != null)
            {
                this.OnNewItem(str);
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Initierar eventet OnNewMessage.
        /// </summary>
        /// <param name="message">Strängen som ska sändas med</param>
        public void NewMessage(String message)
        {
            if (this.OnNewMessage != null)
            {
                this.OnNewMessage(message);
                Application.DoEvents();
            }
            // Written to log4net whether or not any UI handler is attached.
            log.Info(message);
        }


        /// <summary>
        /// Initierar eventet OnFileClose.
        /// </summary>
        public void FileClose()
        {
            if (this.OnFileClose != null)
            {
                this.OnFileClose();
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Initierar eventet OnItemClose
        /// </summary>
        public void ItemClose()
        {
            if (this.OnItemClose != null)
            {
                this.OnItemClose();
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Initierar eventet OnProgressEventBegin.
        /// </summary>
        /// <param name="count">Talet som ska sändas med.</param>
        public void ProgressEventBegin(int count)
        {
            if (this.OnProgressEventBegin != null)
            {
                this.OnProgressEventBegin(count);
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Initierar eventet OnProgressEventStep
        /// </summary>
        /// <param name="count">Talet som ska sändas med.</param>
        public void ProgressEventStep(int count)
        {
            if (this.OnProgressEventStep != null)
            {
                this.OnProgressEventStep(count);
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Avslutar progressbaren.
        /// </summary>
        public void ProgressEventStop()
        {
            if (this.OnProgressEventClose != null)
            {
                this.OnProgressEventClose();
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Initierar eventet OnItemError.
        /// </summary>
        /// <param name="message">Meddelandet som ska sändas med.</param>
        public virtual void ItemError(String message)
        {
            if (this.OnItemError != null)
            {
                this.OnItemError(message);
                Application.DoEvents();
            }
            // Logged at Error level even when no handler is attached.
            log.Error(message);
        }


        /// <summary>
        /// Initierar eventet OnItemError.
        /// </summary>
        /// <param name="message">Meddelandet som ska sändas med.</param>
        public virtual void ItemError(String message, Exception ex)
        {
            if (this.OnItemError != null)
            {
                this.OnItemError(message);
                Application.DoEvents();
            }
            log.Error(message ,ex);
        }


        /// <summary>
        /// Initierar eventet OnFileError.
        /// </summary>
        /// <param name="message">Meddelandet som ska sändas med.</param>
        public void FileError(String message)
        {
            if (this.OnFileError != null)
            {
                this.OnFileError(message);
                Application.DoEvents();
            }
            // File errors are logged at Info level, not Error.
            log.Info(message);
        }


        /// <summary>
        /// Initierar eventet OnNewCategoryStart.
        /// </summary>
        /// <param name="message">Meddelandet som ska sändas med.</param>
        public void CategoryOpen(String message)
        {
            if (this.OnNewCategoryStart != null)
            {
                this.OnNewCategoryStart(message);
                Application.DoEvents();
            }
            // Opening a category logs its name. Closing one only notifies the UI.
            log.Info(message);
        }


        /// <summary>
        /// Initierar eventet OnNewCategoryStop.
        /// </summary>
        /// <param name="message">Meddelandet som ska sändas med.</param>
        public void CategoryClose(String message)
        {
            if (this.OnNewCategoryStop != null)
            {
                this.OnNewCategoryStop(message);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Initierar eventet OnProfileChanged.
        /// </summary>
        /// <param name="profile">Meddelandet som ska sändas med.</param>
        public void SelectProfile(String profile)
        {
            if (this.OnProfileChanged != null)
            {
                this.OnProfileChanged(profile);
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Initierar eventet OnProgressNonsense.
        /// </summary>
        public void ProgressNonsense()
        {
            
            // No DoEvents call here, unlike the other raises.
            if (this.OnProgressNonsense != null)
            {
                string fact = NonsenseHelper.GetFactOfTheDay();
                this.OnProgressNonsense(fact);
            }
        }

        /// <summary>
        /// Initierar eventet OnVismaCompanyChanged.
        /// </summary>
        /// <param name="path">Sökvägen om företaget</param>
        public void SelectVismaCompany(String path)
        {
            if (this.OnVismaCompanyChanged != null)
            {
                this.OnVismaCompanyChanged(path);
                Application.DoEvents();
            }
        }

        #endregion

        #region Privata metoder

        /// <summary>
        /// Skapar modellen.
        /// </summary>
        private void CreateModel()
        {
            model = new Models.LogModel();          
        }

        #endregion


        #region Error
        
        private class NonsenseHelper
        {
            /// <summary>
            /// Created once when the class is first used and shared by every call.
            /// </summary>
            private static NonsenseHelper instance = new NonsenseHelper();

            private Random r = null;

            private string[] Facts = null;

            public static NonsenseHelper Instance
            {
                get
                {
                    return instance;
                }
            }


            public NonsenseHelper()
            {
                // The seed is only the millisecond part, 0 to 999, so at most 1000 different
                // sequences are possible.
                r = new Random(DateTime.Now.Millisecond);

                List<String> factlist = new List<string>();
                factlist.Add("Looking for Atlantis");
                factlist.Add("Catching up with missed episodes of Days of our Lives");
                factlist.Add("Searching for the missing Velociraptors");
                factlist.Add("Browsing reddit");
                factlist.Add("Cleaning the windows");
                factlist.Add("Spring cleaning");
                factlist.Add("Busy staring down a cat");
                factlist.Add("Washing the car");

                Facts = factlist.ToArray();
            }


            public static string GetFactOfTheDay()
            {
                NonsenseHelper instance = NonsenseHelper.Instance;
                // Next(n) returns 0 to n-1, so the index always stays inside the array.
                int factIndex = instance.r.Next(instance.Facts.Length);
                return instance.Facts[factIndex];

            }
        }

        /// <summary>
        /// Eventkoder.
        /// </summary>
        public enum EventCode
        {
            /// <summary>
            /// Explicit values start at 1.
            /// </summary>
            Visma = 1,
            Error = 2,
            Debug = 3
        }


        /// <summary>
        /// Signatur för evenemanget OnNewCategoryHandler.
        /// </summary>
        public delegate void OnNewCategoryHandler(String categoryname);


        /// <summary>
        /// Signatur för evenemanget OnNewFileHandler.
        /// </summary>
        public delegate void OnNewFileHandler(String filename);


        /// <summary>
        /// Signatur för evenemanget OnProgressStatusHandler.
        /// </summary>
        public delegate void OnProgressStatusHandler(String name);


        /// <summary>
        /// Signatur för evenemanget OnProgressNonsenseHandler.
        /// </summary>
        public delegate void OnProgressNonsenseHandler(String fact);


        /// <summary>
        /// Signatur för evenemanget OnNewItemHandler.
        /// </summary>
        public delegate void OnNewItemHandler(String str);


        /// <summary>
        /// Signatur för evenemanget OnNewMessageHandler.
        /// </summary>
        public delegate void OnNewMessageHandler(String message);


        /// <summary>
        /// Signatur för evenemanget OnItemCloseHandler.
        /// </summary>
        public delegate void OnItemCloseHandler();


        /// <summary>
        /// Signatur för evenemanget OnProgressEventBeginHandler.
        /// </summary>
        public delegate void OnProgressEventBeginHandler(int count);


        /// <summary>
        /// Signatur för evenemanget OnProgressEventCloseHandler.
        /// </summary>
        public delegate void OnProgressEventCloseHandler();


        /// <summary>
        /// Signatur för evenemanget OnProgressEventStepHandler.
        /// </summary>
        public delegate void OnProgressEventStepHandler(int count);


        /// <summary>
        /// Signatur för evenemanget OnProfileChangedHandler.
        /// </summary>
        public delegate void OnProfileChangedHandler(String newname);


        /// <summary>
        /// Signatur för evenemanget OnVismaCompanyChangedHandler.
        /// </summary>
        public delegate void OnVismaCompanyChangedHandler(String newpath);


        /// <summary>
        /// Signatur för evenemanget OnItemErrorHandler.
        /// </summary>
        public delegate void OnItemErrorHandler(String error);


        /// <summary>
        /// Signatur för evenemanget OnFileCloseHandler.
        /// </summary>
        public delegate void OnFileCloseHandler();


        /// <summary>
        /// Signatur för evenemanget OnFileErrorHandler.
        /// </summary>
        public delegate void OnFileErrorHandler(String error);
        #endregion
    }
}
