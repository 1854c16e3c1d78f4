/*
 * Sets up the file-details window: the constructor stores the file, works out its MD5 hash and
 * defers ToggleFileDetails to the form's Load event. A nested config builds the service URL and an
 * application header carrying the assembly version. SetFormState swaps the loading panel for the
 * details panel.
 */
using System;
using System.Text;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    internal partial class frmFileDetails : frmBase
    {
        /// <summary>Where the file details service is: the cloud the engine uses.</summary>
        internal sealed class ServiceConfig
        {
            internal string ServerURL
            {
                get { return "http://" + APIManager.APIHost_Primary + "/"; }
            }

            internal string ApplicationHeader
            {
                get { return "ixraRa/" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version; }
            }
        }

        private readonly ServiceConfig Config = new ServiceConfig();
        /// <summary>
        /// The logger passes source before level when it calls logError, so the two arguments swap
        /// places.
        /// </summary>
        private readonly Action<string, string, string, Exception> LoggerDelegate = (level, source, message, ex) => LogManager.logError(source, level, message, "", ex);
        private readonly FileObject file;
        private readonly string MD5FileHash;
        private readonly frmMain parent;

        /// <summary>The details of the file (scanned first when scan is set), looked up in the cloud once the window loads.</summary>
        internal frmFileDetails(FileObject file, bool scan)
        {
            InitializeComponent();
            this.file = file;
            // Uses the file's stored MD5 when present, otherwise hashes the file on disk; a
            // missing file leaves an empty hash.
            this.MD5FileHash = file.MD5 ?? (FileSystemUtils.fileExists(file.FilePath) ? FileSystemUtils.fileMD5(file.FilePath) : "");
            this.parent = Program.ofrmMain;
            this.sbHTML = new StringBuilder();
            // Runs once the form loads, not inside the constructor.
            this.Load += delegate { ToggleFileDetails(scan); };
        }

        private void SetFormState(bool ready)
        {
            // The two panels are always set opposite each other.
            panelLoading.Visible = !ready;
            panelDetailsOuter.Visible = ready;
        }
    }
}
