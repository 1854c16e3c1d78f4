/*
 * Lets the user pick a running process from a list filled in the background, and reports the
 * chosen process ID and lower-case executable path. On load, a thread-pool work item enumerates
 * processes and marshals each row's icon and the row itself onto the list view's thread. Each row
 * keeps its PID in its Name as "pid" plus the number, and its path in Tag; OK and double-click
 * parse these back into the private fields that the public properties expose. Clicking a column
 * header toggles the sort order and installs a comparer that sorts PIDs numerically and other
 * columns as text.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using Reason.mpEngine;
using ixraRa.Utilities;
using Reason.mpEngine.Utilities;
namespace ixraRa
{
    partial class frmProcessSelectDialog : frmBase
    {
        #region | Public Properties |
        /// <summary>
        /// Lower-case executable path of the chosen row; null until OK or a qualifying double-click
        /// stores it.
        /// </summary>
        public string SelectedFilePath
        {
            get { return this._SelectedFilePath; }
        }

        /// <summary>
        /// Chosen process ID; stays 0 when nothing was chosen or the row name did not parse as a
        /// number.
        /// </summary>
        public int SelectedPID
        {
            get { return this._SelectedPID; }
        }
        #endregion

        /// <summary>The process picked, or null when none was.</summary>
        public Process selectedProcess
        {
            // Looks the process up again on every read, so each access returns a new Process
            // object for the stored PID.
            get { return this._SelectedPID > 0 ? Process.GetProcessById(this._SelectedPID) : null; }
        }

        /// <summary>
        /// Same value as SelectedFilePath.
        /// </summary>
        internal string GetSelectedProcessPath()
        {
            return SelectedFilePath;
        }

        /// <summary>
        /// Same value as SelectedPID.
        /// </summary>
        internal int GetSelectedProcessId()
        {
            return SelectedPID;
        }

        internal frmProcessSelectDialog()
        {
            InitializeComponent();
            // The sorting and double-click handlers are wired here rather than in
            // InitializeComponent; Dispose removes them again.
            this.lvProcesses.ColumnClick += new ColumnClickEventHandler(this.lvProcesses_ColumnClick);
            this.lvProcesses.MouseDoubleClick += new MouseEventHandler(this.lvProcesses_MouseDoubleClick);
        }

        #region | Private Variables |
        /// <summary>
        /// Set from the selected row's Tag by cmdOK_Click or lvProcesses_MouseDoubleClick.
        /// </summary>
        string _SelectedFilePath;
        /// <summary>
        /// Parsed from the selected row's Name with the "pid" prefix removed.
        /// </summary>
        int _SelectedPID;
        #endregion

        /// <summary>
        /// Releases the container, list view and image list, then the base form; any exception is
        /// logged rather than thrown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                    if (lvProcesses != null)
                        lvProcesses.Dispose();
                    if (imageList16 != null)
                        imageList16.Dispose();
                    this.lvProcesses.ColumnClick -= new ColumnClickEventHandler(this.lvProcesses_ColumnClick);
                    this.lvProcesses.MouseDoubleClick -= new MouseEventHandler(this.lvProcesses_MouseDoubleClick);
                }
                base.Dispose(disposing);
            }
            catch(Exception ex)
            { LogManager.logError("frmProcessSelectDialog", nameof(Dispose), "mpEngine", ex.GetType().Name, ex); }
}

        /// <summary>
        /// Sizes the columns once for the initial layout, then fills the list without blocking the
        /// UI thread.
        /// </summary>
        void frmProcessSelectDialog_Load(object sender, EventArgs e)
        {
            try
            {
                //Resize
                this.frmProcessSelectDialog_Resize(sender, e);
                //Load
                ThreadPool.QueueUserWorkItem(delegate
                {
                //Process
                foreach (Process process in Reason.mpEngine.Utilities.ProcessesUtils.getProcessesEx())
                    {
                        // Each process is handled in its own try, so a failure such as an
                        // unreadable main module is logged and the loop moves on.
                        try
                        {
                            if (process != null)
                            {
                                // Lower-cased once here; the Tag, the subitem and the tooltip all
                                // derive from this value.
                                string filePath = process.MainModule.FileName.ToLower();
                                // Processes reporting an empty path get no row.
                                if (filePath.Length <= 0)
                                    continue;
                            //Item
                            ListViewItem lvItem = new ListViewItem();
                                // The PID is kept in Name with a "pid" prefix, e.g. PID 1234 gives
                                // "pid1234"; both selection handlers and ListViewItemComparer
                                // strip the prefix to get the number back.
                                lvItem.Name = "pid" + process.Id.ToString();
                                lvItem.Tag = filePath;
                            //|Process ID                                   || PID |
                            lvItem.Text = process.Id.ToString();
                            //|Details                                      || DETAILS |
                            lvItem.SubItems.Add(Common.ToLowerString(filePath));
                            //|File Name                                    || FILENAME |
                            string sToolTipText = "File Name    :  " + FileSystemUtils.getFileNameFromPath(filePath);
                            //|Company, Product, Description, Version, Size || COMPANY, PRODUCT, TITLE, VERSION, FILESIZE |
                            try
                            {
                                // Version details are optional; if reading them or the file size
                                // fails, the empty catch leaves the tooltip with just the name and
                                // path lines.
                                FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath);
                                if (!string.IsNullOrEmpty(fileVersionInfo.CompanyName))
                                    sToolTipText += Environment.NewLine + "File Company :  " + fileVersionInfo.CompanyName;
                                if (!string.IsNullOrEmpty(fileVersionInfo.ProductName))
                                    sToolTipText += Environment.NewLine + "File Product :  " + fileVersionInfo.ProductName;
                                if (!string.IsNullOrEmpty(fileVersionInfo.FileDescription))
                                    sToolTipText += Environment.NewLine + "File Description :  " + fileVersionInfo.FileDescription;
                                if (!string.IsNullOrEmpty(fileVersionInfo.FileVersion))
                                    sToolTipText += Environment.NewLine + "File Version :  " + fileVersionInfo.FileVersion;
                                sToolTipText += Environment.NewLine + "File Size    :  " + StringUtils.FormatBytesKB(FileSystemUtils.getFileSize(filePath));
                            }
                            catch (Exception) { }
                            //|File Path                                   || FILEPATH |
                            sToolTipText += Environment.NewLine + Common.ToLowerString(filePath);
                                // The tooltip lists the file name, then any non-empty company,
                                // product, description and version, then the size and finally the
                                // full path, one per line.
                                lvItem.ToolTipText = sToolTipText;
                            //Icon
                                try
                                {
                                    int nIconIndex = 0;
                                    // ImageList.Add returns the new image's position, and that
                                    // position is what ImageIndex needs. The list view paints from
                                    // the image list, so it is added to on the list view's thread.
                                    Icon iconFile = FileImagingUtils.getFileIconSmall(Common.ResolveFilePath(filePath));
                                    // When no icon is found the row keeps index 0, which refers to
                                    // whatever image was added to the list first.
                                    if (iconFile != null)
                                        nIconIndex = (int)lvProcesses.Invoke(new Func<int>(() => imageList16.Images.Add(iconFile.ToBitmap(), System.Drawing.Color.Transparent)));
                                    lvItem.ImageIndex = nIconIndex;
                                }
                                catch (Exception) { }
                            // Update the process list from a different thread
                            lvProcesses.Invoke(new MethodInvoker(delegate { lvProcesses.Items.Add(lvItem); this.Refresh(); }));
                            }
                        }
                        catch (Exception exception)
                        {
                            // Logged per process so the remaining processes still appear.
                            LogManager.logError("frmProcessSelectDialog", nameof(frmProcessSelectDialog_Load), "mpEngine", exception.GetType().Name, exception);
                        }
                        finally
                        {
                            process.Dispose();
                        }
                    }
            });
        }
            catch (Exception ex)
            { LogManager.logError("frmProcessSelectDialog", nameof(frmProcessSelectDialog_Load), "mpEngine", ex.GetType().Name, ex); }
}

        /// <summary>
        /// Accepts the selected row, or warns and keeps the dialog open when no row is selected.
        /// </summary>
        void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected item is used when several are selected.
                if (lvProcesses.SelectedItems != null && lvProcesses.SelectedItems.Count > 0)
                {
                    //Selected Item
                    _SelectedFilePath = lvProcesses.SelectedItems[0].Tag.ToString();
                    //Selected PID
                    int.TryParse(lvProcesses.SelectedItems[0].Name.Replace("pid", ""), out _SelectedPID);
                    // Setting DialogResult before Close lets a ShowDialog caller see OK and then
                    // read SelectedPID and SelectedFilePath.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // The message is shown through the main form, and the dialog stays open for
                    // another choice.
                    Program.ofrmMain.ShowMessageBox(Strings.ProcessesSelectAProcessDialogText, Strings.ProcessesSelectAProcessDialogHeader, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Exclamation, false);
                }
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and the dialog closes.
                LogManager.logError("frmProcessSelectDialog", nameof(cmdOK_Click), "mpEngine", ex.GetType().Name, ex);
                this.Close();
            }
        }

        /// <summary>
        /// Double-click shortcut for OK; unlike OK, it shows no message when nothing is selected.
        /// </summary>
        void lvProcesses_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (lvProcesses.SelectedItems != null)
                {
                    if (lvProcesses.SelectedItems.Count > 0)
                    {
                        //Selected Item
                        _SelectedFilePath = lvProcesses.SelectedItems[0].Tag.ToString();

                        //Selected PID
                        int.TryParse(lvProcesses.SelectedItems[0].Name.Replace("pid", ""), out _SelectedPID);

                        // Closes only for paths of at least five characters; a shorter path still
                        // updates the stored path and PID but leaves the dialog open.
                        if (_SelectedFilePath.Length >= 5)
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("frmProcessSelectDialog", nameof(lvProcesses_MouseDoubleClick), "mpEngine", ex.GetType().Name, ex);
                this.Close();
            }
        }

        /// <summary>
        /// Sets Cancel explicitly, matching the button's own DialogResult, and closes.
        /// </summary>
        void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch { }
        }

        /// <summary>
        /// Keeps the Details column filling the panel whenever the form is resized.
        /// </summary>
        void frmProcessSelectDialog_Resize(object sender, EventArgs e)
        {
            ResizeColumns();
        }

        void ResizeColumns()
        {
            try
            {
                // Details takes the panel width minus the PID column and 20 more pixels, e.g. 462
                // - 80 - 20 = 362 with the designer sizes.
                columnDetails.Width = panelOuter.Width - columnPID.Width - 20;
                this.lvProcesses.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Index of the column last sorted; starts at 0, the PID column.
        /// </summary>
        int sortColumn = 0;
        void lvProcesses_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // A second click on the same column flips between ascending and descending; from
                // no sort order it goes to ascending.
                if (e.Column == sortColumn)
                {
                    if (this.lvProcesses.Sorting == SortOrder.Ascending)
                        this.lvProcesses.Sorting = SortOrder.Descending;
                    else
                        this.lvProcesses.Sorting = SortOrder.Ascending;
                }
                else
                {
                    // A newly clicked column always starts ascending and becomes the remembered
                    // column.
                    this.lvProcesses.Sorting = SortOrder.Ascending;
                    sortColumn = e.Column;
                }
                lvProcesses.Sort();
                // The comparer gets the clicked column and the order just chosen.
                this.lvProcesses.ListViewItemSorter = new ListViewItemComparer(e.Column, this.lvProcesses.Sorting);
            }
            catch (Exception ex)
            {
                LogManager.logError("frmProcessSelectDialog", nameof(lvProcesses_ColumnClick), "mpEngine", ex.GetType().Name, ex);
                this.Close();
            }
        }

        /// <summary>
        /// Orders rows for the list view: column 0 by the number in the row's Name, any other
        /// column by its subitem text.
        /// </summary>
        class ListViewItemComparer : System.Collections.IComparer
        {
            private int col;
            private SortOrder sortOrder;
            /// <summary>
            /// Without arguments it sorts the PID column in descending order.
            /// </summary>
            public ListViewItemComparer()
            {
                col = 0;
                sortOrder = SortOrder.Descending;
            }
            public ListViewItemComparer(int column, SortOrder sortOrder)
            {
                col = column;
                this.sortOrder = sortOrder;
            }
            public int Compare(object x, object y)
            {
                // Stays -1 when a cast, parse or subitem lookup throws, so such pairs report x
                // before y.
                int returnVal = -1;

                try
                {
                    if (col == 0)
                    {
                        // Numeric comparison puts PID 9 before PID 10, which a text comparison of
                        // "9" and "10" would not.
                        int xValue = Convert.ToInt32((((ListViewItem)x).Name).ToString().Replace("pid", ""));
                        int yValue = Convert.ToInt32((((ListViewItem)y).Name).ToString().Replace("pid", ""));

                        returnVal = xValue.CompareTo(yValue);
                    }
                    else
                    {
                        // Culture-sensitive string comparison of the subitem text at the sort
                        // column index.
                        returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
                    }

                    // Negating the result reverses the order, e.g. 1 from comparing 20 with 10
                    // becomes -1 under Descending.
                    if (this.sortOrder == SortOrder.Descending)
                        returnVal *= -1;
                }
                catch { }
                return returnVal;
            }
        }
    }
}
