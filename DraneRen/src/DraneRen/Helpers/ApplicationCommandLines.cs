/*
 * Turns the program's argument array into one ApplicationCommandLines object, and keeps a static
 * queue of such objects for runs driven from the command line. Parse first lets the base
 * CommandLineParams.Parse read the shared switches and copies them through the copying
 * constructor. It then scans the arguments again for this program's action switches and template
 * names. Add puts a parsed object on the lazily created queue and then calls the static
 * onNewCommand delegate, if one is set, so a listener can drain the queue. GetHelpText builds the
 * help lines shown for the action switches.
 */
using BELNOLIO.Application;
using DraneRen.Properties;
using System;
using System.Collections.Generic;

namespace DraneRen.Helpers
{
    class ApplicationCommandLines : CommandLineParams
    {
        public ApplicationCommandLines()
        {
            // A new object asks for no export and imports in the All mode until Parse or a caller
            // changes these.
            this.Export = false;            
            this.ImportMode = Globals.ImportModes.All;
        }

        public bool Export { get; set; }        

        #region CommandQueue-Events
        /// <summary>
        /// Kö med kommandorader som kan användas om applikationen körs via kommandoraden - nyheter sparas här.
        /// </summary>
        private static Queue<ApplicationCommandLines> commandQueue;     

        /// <summary>
        /// Enqueues first and notifies afterwards, so a handler of onNewCommand already finds the
        /// new item in CommandQueue. With no handler set, the item just waits in the queue.
        /// </summary>
        public static void Add(ApplicationCommandLines item)
        {
            CommandQueue.Enqueue(item);
            if (onNewCommand != null)
            {
                onNewCommand();
            }
        }
        public static Queue<ApplicationCommandLines> CommandQueue
        {
            get
            {
                // Created on first use, so Add and readers never see null. The queue is static and
                // shared by all instances.
                if (commandQueue == null)
                {
                    commandQueue = new Queue<ApplicationCommandLines>();
                }
                return commandQueue;
            }
        }
        #endregion CommandQueue-Events

        public delegate void OnNewCommand();
        /// <summary>
        /// This is a public static delegate field, not an event, so assigning with = replaces any
        /// earlier listener and setting it to null stops notifications.
        /// </summary>
        public static OnNewCommand onNewCommand;

        /// <summary>
        /// Antingen från settings eller om en annan mall anges här.
        /// </summary>
        private string templatename = string.Empty;
        /// <summary>
        /// Antingen från settings eller om en annan mall anges här.
        /// </summary>
        public string TemplateName
        {
            get
            {
                // Empty unless Parse met /profile or /template followed by another argument.
                return this.templatename;
            }
        }
        /// <summary>
        /// Kopierar värdena från de grundläggande kommandoradsparametrarna.
        /// </summary>
        public ApplicationCommandLines(CommandLineParams bse)
        {
            // Copies only the base switches. ImportMode is not set here, so it keeps its enum
            // default rather than All, and TemplateName stays empty.
            this.DocumentNumber = bse.DocumentNumber;
            this.Register = bse.Register;
            this.DisableGui = bse.DisableGui;
            this.Shutdown = bse.Shutdown;
            this.VismaPath = bse.VismaPath;
            this.Install = bse.Install;
            this.Export = false;

            this.CancelInvoices = false;
            this.ImportInvoices = false;
            this.ImportMembers = false;
            this.SendInvoiceStats = false;
        }

        /// <summary>
        /// Avläser komandoraden och returnerar här.
        /// </summary>
        public static ApplicationCommandLines Parse(string[] args)
        {
            // The base parser reads the whole args array first; the loop below reads it again for
            // this class's switches.
            ApplicationCommandLines cl = new ApplicationCommandLines(CommandLineParams.Parse(args));
            // Keys are compared exactly after trimming, so "/Export" does not match here, while
            // the /template check below lowercases its argument.
            Dictionary<string, ApplicationCommandLines.ActionType> types = new Dictionary<string, ApplicationCommandLines.ActionType>();
            
            types.Add("/export", ApplicationCommandLines.ActionType.Export);
            types.Add("/profile", ApplicationCommandLines.ActionType.SelectTemplate);

            types.Add("/cancelinvoices", ActionType.CancelInvoices);
            types.Add("/createactivities", ActionType.CreateActivites);
            types.Add("/importinvoices", ActionType.ImportInvoices);
            types.Add("/importmembers", ActionType.ImportMembers);
            types.Add("/sendinvoicestats", ActionType.SendInvoiceStats);

            // Starts at index 1, so args[0] is never treated as a switch. Arguments that match
            // nothing are skipped without error.
            for (int i = 1; i < args.Length; i++)
            {
                if (types.ContainsKey( args[i].Trim()))
                {
                    ApplicationCommandLines.ActionType a = types[args[i].Trim()];
                    switch (a)
                    {
                        case ApplicationCommandLines.ActionType.SelectTemplate:
                            // /profile takes the next argument as the template name and skips over
                            // it; as the last argument it is ignored. For {"exe", "/profile", "A",
                            // "/export"}, TemplateName becomes A and Export becomes true.
                            if (i + 1 < args.Length)
                            {
                                cl.templatename = args[i + 1];
                                i = i + 1;
                            }
                            break;
                        case ApplicationCommandLines.ActionType.Export:
                            cl.Export = true;
                            break;
                        case ActionType.CancelInvoices:
                            cl.CancelInvoices = true;
                            break;
                        case ActionType.SendInvoiceStats:
                            cl.SendInvoiceStats = true;
                            break;
                        case ActionType.ImportMembers:
                            cl.ImportMembers = true;
                            break;
                        case ActionType.ImportInvoices:
                            cl.ImportInvoices = true;
                            break;
                        case ActionType.CreateActivites:
                            cl.CreateActivities = true;
                            break;
                        // Reached only for a value put into types without a case of its own here.
                        default:
                            throw new NotImplementedException("Parse not implemented for " + a.ToString());
                    }

                }
                // /template is matched case-insensitively and also sets TemplateName; whichever of
                // /profile or /template comes last wins.
                if (args[i].Trim().ToLower() == "/template")
                {
                    // When /template is the last argument, args[i + 1] throws
                    // IndexOutOfRangeException, which is swallowed, so the switch is ignored.
                    try
                    {
                        cl.templatename = args[i + 1];
                        i = i + 1;
                    }
                    catch { }
                }


            }            
            return cl;
        }

        /// <summary>
        /// Unknown is never put into the lookup map in Parse; each other value maps to exactly one
        /// switch there.
        /// </summary>
        public enum ActionType
        {
            Unknown = -1,
            SelectTemplate,
            Export,
            CancelInvoices, 
            ImportInvoices,
            ImportMembers,
            SendInvoiceStats,
            CreateActivites
        }

        public static string GetHelpText()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each switch is padded to 50 characters so that the descriptions line up in one
            // column.
            sb.AppendLine(GetPaddedString("/cancelinvoices") + "makulerar fakturor äldre än N dagar.");
            sb.AppendLine(GetPaddedString("/createactivities") + "skapar aktiviteter utifrån betalda fakturor.");
                        
            sb.AppendLine(GetPaddedString("/importinvoices") + "importerar fakturor");
            sb.AppendLine(GetPaddedString("/importmembers") + "importerar medlemmar (och skickar fel tillbaka).");                        
            sb.AppendLine(GetPaddedString("/sendinvoicestats") + "skickar fakturastatus.");
            sb.AppendLine(GetPaddedString("/shutdown") + "stänger applikationen efter händelsen.");
            return sb.ToString();

        }
        private static string GetPaddedString(string text)
        {
            return text.PadRight(50);
        }

        /// <summary>
        /// Set to All by the parameterless constructor; Parse never changes it.
        /// </summary>
        public Globals.ImportModes ImportMode { get; set; }

        public bool ImportMembers { get; set; }

        public bool ImportInvoices { get; set; }

        public bool SendInvoiceStats { get; set; }

        public bool CancelInvoices { get; set; }

        public bool CreateActivities { get; set; }
        
    }
}
