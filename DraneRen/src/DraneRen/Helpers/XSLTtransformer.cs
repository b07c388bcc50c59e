/*
 * Applies an XSLT stylesheet to an XML file, writes the result to a new temporary file and returns
 * that file's path. XSLTFile must name an existing file before TransformFile is called, and
 * conformancelevel is passed to the output writer. The caller owns the returned file. On failure
 * the temporary file is removed if possible and the exception is rethrown.
 */
using DraneRen.Controllers;
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Threading;

namespace DraneRen.Helpers
{
    public class XSLTtransformer
    {
        public ConformanceLevel conformancelevel { get; set; }
        public XSLTtransformer()
        {
            conformancelevel = ConformanceLevel.Auto;
            NewFileExt = "xml";
        }
        public string XSLTFile { get; set; }

        public string TransformFile(string filename)
        {
            if (!File.Exists(this.XSLTFile))
            {
                throw new Exception("XSLT fil saknas: " + XSLTFile);
            }
            // GetTempFileName already creates an empty file, so the cleanup below has a file to
            // remove even if the transform fails before writing.
            string newtempfile = Path.GetTempFileName();
            try
            {
                XPathDocument doc = new XPathDocument(filename);
                XslCompiledTransform transformer = new XslCompiledTransform();
                // The stylesheet is loaded and compiled again on every call.
                transformer.Load(this.XSLTFile);

                XmlWriterSettings settings = new XmlWriterSettings();
                // The default Auto conformance, like Fragment, allows output with several top-level
                // nodes, not only a single-rooted document.
                settings.ConformanceLevel = conformancelevel;
                var writer = XmlWriter.Create(newtempfile, settings);
                try
                {
                    transformer.Transform(doc, null, writer);
                }
                finally
                {
                    // Closing in finally flushes the output and releases the file so that it can
                    // be returned or deleted.
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // Waits 100 ms before trying to delete the temporary file. A failed delete is only
                // logged, and the original exception is still rethrown.
                System.Threading.Thread.Sleep(100);
                if (File.Exists(newtempfile))
                {
                    try
                    {
                        File.Delete(newtempfile);
                    }
                    catch (Exception ex2)
                    {
                        LogController.Instance.AddEventDebug("XSLT.Transform", "Failed to remove tempfile: " + ex2.Message);
                    }
                }
                throw ex;
            }
            return newtempfile;
        }

        public string Test(string filename)
        {
            return this.TransformFile(filename);
        }
        /// <summary>
        /// TransformFile does not use it; the returned file keeps the .tmp name that
        /// GetTempFileName gives it.
        /// </summary>
        public string NewFileExt { get; set; }
    }
}
