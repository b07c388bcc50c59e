/*
 * Turns the program's startup arguments into a settings object. Parse walks the array from index
 * 1, so the first element is skipped, and fills VismaPath, Register, DocumentNumber and three
 * switches. The switches that take a value consume the following token or tokens, throw when the
 * value is missing, and then jump to the next token. The three plain switches only set their flag.
 * Tokens that match no switch are ignored. Equals compares all six values, while ToString and
 * GetHashCode use only the path, the document number and the register value.
 */
using System;
using System.Text;

namespace BELNOLIO.Application
{

    /// <summary>
    /// Hanterar argument vid programstart.
    /// </summary>
    public class CommandLineParams
    {
        /// <summary>
        /// Default konstruktor
        /// Initierar alla properties med standardvärden
        /// </summary>
        public CommandLineParams()
        {
            // Defaults mean "not given": empty strings, Register -1 and all switches off. Parse
            // starts from these and overwrites only what appears in args.
            vismapath = string.Empty;
            DocumentNumber = string.Empty;
            Register = -1;
            shutdown = false;
            nogui = false;
            install = false;
        }

        /// <summary>
        /// Vilken path eller och databas som ska arbetas med.
        /// </summary>
        public string VismaPath
        {
            get { return vismapath; }
            set { vismapath = value; }
        }

        public bool Install
        {
            get { return install; }
            set { install = value; }
        }

        public bool Shutdown
        {
            get { return shutdown; }
            set { shutdown = value; }
        }

        public bool DisableGui
        {
            get { return nogui; }
            set { nogui = value; }
        }
        /// <summary>
        /// Vilket dokument som ska arbetas med.
        /// </summary>
        public string DocumentNumber
        {
            get { return documentnumber; }
            set { documentnumber = value; }
        }

        /// <summary>
        /// Hur ska programmet hanteras i registret
        /// </summary>
        public int Register
        {
            get { return register; }
            set { register = value; }
        }
        private string vismapath;
        private string documentnumber;
        private int register;
        private bool shutdown;
        private bool install;
        private bool nogui;

        /// <summary>
        /// Parsa parametrarna enligt hur Belnolio vill ha dem.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static CommandLineParams Parse(string[] args)
        {
            if (args == null)
            {
                return null;
            }
            // An array holding only its first element carries no switches, so null is returned
            // instead of a default object. Callers must handle null both here and for a null
            // array.
            if (args.Length == 1)
            {
                return null;
            }

            CommandLineParams cp = new CommandLineParams();
            // Starts at 1 because element 0 is not treated as a switch. Inside the branches the
            // index is advanced further to consume each switch's values.
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i].Trim() == "/vismapath")
                {
                    i++;
                    if (i < args.Length)
                    {
                        // The first value after /vismapath must not itself start with "/". If it
                        // does, the switch counts as having no path and an exception is thrown.
                        if (!args[i].StartsWith("/"))
                        {
                            StringBuilder sb = new StringBuilder(args[i].Trim());
                            i++;
                            // Collects every following token up to the next one that begins with
                            // "/" and joins them with single spaces, so a path split into several
                            // arguments is rebuilt. For example, "C:\My" and "Data" give "C:\My
                            // Data".
                            for (; i < args.Length; i++)  
                            {
                                if (!args[i].StartsWith("/"))
                                {
                                    sb.Append(" ");
                                    sb.Append(args[i].Trim());
                                }
                                else
                                {
                                    // Steps back one so that the for loop's i++ lands on the "/"
                                    // token and it is parsed as a switch.
                                    i--;
                                    break;
                                }
                            }
                            cp.VismaPath = sb.ToString();
                        }
                        else
                        {
                            throw new Exception("Felaktig parameterhantering");
                        }
                    }
                    else
                    {
                        throw new Exception("Felaktigt anrop /vismapath null");
                    }
                    continue;
                }
                if (args[i].Trim() == "/register")
                {
                    i++;
                    if (i < args.Length)
                    {
                        try
                        {
                            // A non-numeric value falls back to -1, the same as leaving out the
                            // switch. A number outside the int range raises OverflowException,
                            // which is not caught here.
                            cp.Register = int.Parse(args[i].Trim());
                        }
                        catch (FormatException)
                        {
                            cp.register = -1;
                        }
                    }
                    else
                    {
                        throw new Exception("Felaktigt anrop /registerpath null");
                    }
                    continue;
                }
                if (args[i].Trim() == "/id")
                {
                    i++;
                    if (i < args.Length)
                    {
                        // The next token is taken trimmed as it stands, even if it starts with
                        // "/".
                        cp.DocumentNumber = args[i].Trim();
                    }
                    else
                    {
                        throw new Exception("Felaktigt anrop /id null");
                    }
                    continue;
                }
                // These three switches take no value, so there is no continue. A token can match
                // at most one of them.
                if (args[i].Trim() == "/shutdown")
                {
                    cp.shutdown = true;
                }
                if (args[i].Trim() == "/nogui")
                {
                    cp.nogui = true;
                }
                if (args[i].Trim() == "/install")
                {
                    cp.install = true;
                }
            }
            return cp;
        }

        public override string ToString()
        {
            // Shutdown, DisableGui and Install are not included in the text.
            return string.Format("/VismaPath {0:s} /id {1:s} /Register {2:d} ", VismaPath, DocumentNumber, Register);
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj.GetType() == typeof(CommandLineParams))
            {
                var other = (CommandLineParams)obj;
                return Register == other.Register && VismaPath == other.VismaPath && DocumentNumber == other.DocumentNumber
                    && shutdown == other.shutdown && nogui == other.nogui && install == other.install;
            }
            // For null, another type or a subclass instance, this falls back to Object.Equals,
            // which is true only for the same reference.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Built only from values that Equals also compares, so equal objects get equal hash
            // codes. For example, Register 2, path "C:\Data" and id "7" hash the string
            // "2:C:\Data:7".
            return string.Format("{0:d}:{1:s}:{2:s}", Register, VismaPath, DocumentNumber).GetHashCode();
        }
    }
}
