/*
 * Fetches scan details for one file on a worker thread, turns the XML reply into an HTML page and
 * shows it in the embedded browser. ToggleFileDetails hides the details panel, then the worker
 * either submits the file for scanning or looks it up by MD5 hash. It sorts the reply by the
 * complete attribute of its fileResult element and writes the page into the shared sbHTML buffer.
 * Inside the worker every control change goes through Invoke onto the UI thread, and the last one
 * calls ShowFileDetails, which swaps the loading panel for the filled browser. Dispose detaches
 * the browser and document handlers before freeing the browser.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using Reason.mpEngine;

namespace ixraRa
{
    internal partial class frmFileDetails : frmBase
    {
        /// <summary>
        /// Replaced by a new instance on each run and used again after the fetch to build the
        /// "Click here" links.
        /// </summary>
        private FileObject oFileObject;
        /// <summary>
        /// Written only by the worker and read by ShowFileDetails. The read happens through Invoke
        /// after the page is finished, so the two threads never touch it at once.
        /// </summary>
        StringBuilder sbHTML;
        /// <summary>
        /// Kept so that Dispose can detach the click handler from the same document object it was
        /// attached to.
        /// </summary>
        HtmlDocument htmlDoc;

        /// <summary>
        /// With scan true a local file is submitted for scanning, and with no local file its hash
        /// is looked up. With scan false a hash lookup always runs, using the local file's hash
        /// when there is one.
        /// </summary>
        private void ToggleFileDetails(bool scan)
        {
            Thread t;
            ThreadStart st;

            st = null;
            try
            {
                // Hidden before the worker starts, so an earlier result does not stay on screen
                // while the new one is fetched.
                panelDetailsOuter.Visible = false;
                if (st == null)
                {
                    st = (ThreadStart)delegate
                    {
                        bool bTimeOut = false;
                        XmlDocument doc;
                        XmlNode node;

                        try {
                            if (oFileObject != null) {
                                oFileObject = null;
                            }

                            oFileObject = new FileObject(Config.ServerURL, Config.ApplicationHeader, false);

                            // Example: scan is true and file is null, so the label shows the
                            // retrieval text and GetFileDetailsByHash(MD5FileHash) runs instead of
                            // ScanFile.
                            if (scan) {

                                // submit file for scanning
                                Invoke(new Action(() => {
                                    SetFormState(false);
                                    if (file == null) {
                                        lblLoadingSubHeader.Text = "Please Wait, Retrieving details from scanservice.example";
                                    }
                                    else {
                                        lblLoadingSubHeader.Text = "Please Wait, Scanning file " + file.FileName;
                                    }
                                }));

                                if (file == null) {
                                    doc = oFileObject.GetFileDetailsByHash(MD5FileHash);
                                }
                                else {
                                    doc = oFileObject.ScanFile(file, false, null);
                                }
                            }
                            else {
                                Invoke(new Action(() => {
                                    lblLoadingSubHeader.Text = "Please Wait, Retrieving details from scanservice.example";
                                }));
                                doc = oFileObject.GetFileDetailsByHash(file != null ? file.MD5FileHash : MD5FileHash);
                            }

                            // The order of these checks matters. If any fileResult has
                            // complete="false", the reply counts as a timeout even when another
                            // one is complete. If no fileResult matches any of the three checks,
                            // bTimeOut stays false and the page later shows "not available".
                            if (doc.SelectSingleNode(@"//fileResult[@complete=""false""]") != null) {
                                bTimeOut = true;
                            }
                            else if (doc.SelectSingleNode(@"//fileResult[@complete=""true""]") != null) {
                                bTimeOut = false; // full scan result received
                            }
                            else if (doc.SelectSingleNode(@"//fileResult[@complete=""""]") != null)
                            { 
                                bTimeOut = false; // no full scan result (e.g. from cached hash), but OK to proceed displaying results
                            }
                        }
                        catch(Exception er)
                        {
                            // Built before the Invoke, so the closure carries the message to the
                            // UI thread.
                            String sEr = "An error occured while trying to obtain file information. " + er.Message;
                            // Only with Config set is the form closed and the parent told.
                            // Otherwise the error is just logged at DEBUG level.
                            if (Config != null) {
                                LoggerDelegate("ERROR", "frmFileDetails.ToggleFileDetails", string.Format("{0}", er.Message), er);
                                Invoke(new MethodInvoker(delegate
                                {
                                    Close();
                                    if (parent != null) {
                                        parent.ShowDialog("Error", sEr, false);
                                    }
                                }));
                            }
                            else {
                                LoggerDelegate("DEBUG", "frmFileDetails.ToggleFileDetails", string.Format("{0}", er.Message), er);
                            }
                            // Returning here skips the page building, so doc is never read after a
                            // failed fetch.
                            return;
                        }
						
                        // Makes a deep copy of the reply's root element in a new document, which
                        // both the XPath check and the transform then use.
                        XmlDocument docData = new XmlDocument();
                        docData.AppendChild(docData.ImportNode(doc.DocumentElement,true));
                        // Cleared because the same buffer is reused on every run.
                        sbHTML.Clear();
                        // The meta tag asks the IE-based WebBrowser control for its newest
                        // document mode instead of its default compatibility rendering.
                        sbHTML.Append(@"<html><head><meta http-equiv=""X-UA-Compatible"" content=""IE=edge"" /></head><body>");
                        if (!bTimeOut)
                        {
                            // Either mode shows a full result (complete="true") as well as one
                            // without a full scan, from the cache or a hash lookup (complete="").
                            // Any other result falls through to the "not available" message.
                            if (scan) {
                                node = docData.SelectSingleNode(@"//fileResult[@complete=""true"" or @complete=""""]"); // check if full or cached results are present
                            }
                            else node = docData.SelectSingleNode(@"//fileResult[@complete="""" or @complete=""true""]"); // looked-up or full results present

                            if (node != null) {
                                XSLTransformation.TransformXMLToHTML(docData, sbHTML);
                            }
                            else {
                                // Shown when no timeout was found but no fileResult is
                                // complete="true" or complete="".
                                sbHTML.Append("<div style='width:100%; margin:auto;color:#333333;font-family:Segoe UI,'Arial','Helvetica',sans-serif;font-size:10.5pt;text-align:center;padding: 5px 10px;background-color:#dcdcdc;border-top-set:1px solid #eeeeee;border-bottom-set:2px solid #DDDDDD;border-right:1px solid #DDDDDD;border-left:1px solid #DDDDDD;border-top-left-radius:3px;border-top-right-radius:3px;text-shadow:1px 1px #fafafa'><p style='width:100%; text-align:center'>");
                                sbHTML.Append("Current file results are not available.");
                                sbHTML.Append("</p></div>");
                            }
                        }
                        else
                        {
                            sbHTML.Append("<div style='width:100%; margin:auto;color:#333333;font-family:Segoe UI,'Arial','Helvetica',sans-serif;font-size:10.5pt;text-align:center;padding: 5px 10px;background-color:#dcdcdc;border-top-set:1px solid #eeeeee;border-bottom-set:2px solid #DDDDDD;border-right:1px solid #DDDDDD;border-left:1px solid #DDDDDD;border-top-left-radius:3px;border-top-right-radius:3px;text-shadow:1px 1px #fafafa'><p style='width:100%; text-align:center'>");
                            sbHTML.Append("Scan result is not yet complete. ");
                            // A local file with a server ID gets a link to its own result page. A
                            // local file with an empty ID gets no link, and with no local file a
                            // general search link is offered.
                            if (file != null)
                            {
                                if (file.ServerFileID.Length > 0)
                                {
                                    sbHTML.Append("<br /><br /><a href=\"" + oFileObject.GetAllProtectSiteLinkFor(file.ServerFileID) + "\">Click here</a> to view the results.");
                                }
                            }
                            else
                            {
                                sbHTML.Append("<br /><a href=\"" + oFileObject.DefaultSearchURL + "\">Click here</a> to view full search results.");
                            }
                            sbHTML.Append("</p></div>");
                        }
                        sbHTML.Append(@"</body></html>");

                        // Marshals the display step to the UI thread, since only that thread may
                        // set browser and panel properties.
                        Invoke(new MethodInvoker(delegate {
                            ShowFileDetails();
                        }));

                    };
                }
                // The form may be closed while the details are fetched, so an Invoke can find it
                // disposed; that, or a failed transform, ends the worker here instead of the process.
                t = new Thread(delegate () { try { st(); } catch (Exception er) { LoggerDelegate("DEBUG", "frmFileDetails.ToggleFileDetails", er.Message, er); } });
                // A background thread does not keep the process alive once the foreground threads
                // end.
                t.Name = "FileDetails";
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception e)
            {
                // Only errors raised while building or starting the thread land here. Errors
                // inside the worker are caught by the wrapper delegate.
                LoggerDelegate("DEBUG", "frmFileDetails.ToggleFileDetails", string.Format("{0}", e.Message), e);
            }
        }

        private void ShowFileDetails()
        {
            // Setting DocumentText loads the page asynchronously, so DocumentCompleted fires
            // later, not before the next line runs.
            webBrowser1.DocumentText = sbHTML.ToString();
            panelDetailsOuter.Visible = true;
            panelLoading.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    try
                    {
                        if (htmlDoc != null)
                        {
                            // Removing a newly built delegate works because delegates compare
                            // equal by target and method.
                            htmlDoc.Click -= new HtmlElementEventHandler(htmlDoc_Click);
                        }
                        webBrowser1.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
                        // Each step sits inside the empty catches, so a failure here still lets
                        // base.Dispose run.
                        webBrowser1.Dispose();
                    }
                    catch { }
                }
                catch { }
            }
            base.Dispose(disposing);
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // Document can be null while no page is loaded, so the handler is attached only
                // once one exists.
                if (webBrowser1.Document != null) {
                    htmlDoc = webBrowser1.Document;
                    htmlDoc.Click += new HtmlElementEventHandler(htmlDoc_Click);
                }
            }
            catch { }
        }
        
        private void htmlDoc_Click(object sender, System.EventArgs e)
        {

        }
    }
}
