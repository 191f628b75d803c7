/*
 * Lets the user pick an attached scanner, compares its firmware version with a recommendation from
 * an XML manifest, and sends a chosen .idx file to the device. On Load, InitAPI starts the TpApi
 * and GetDeviceList fills the device combo and selects its first entry, which makes
 * devCombo_SelectedIndexChanged open that device and call GetVersion. GetVersion reads the device
 * info, looks the model up through ParseManifest and narrows the file list's pattern to files for
 * that model. Start runs a BackgroundWorker: DoWork reads the file, sends it and resets the
 * device, while ProgressChanged and RunWorkerCompleted drive a FormUpdating dialog on the UI
 * thread. The fields tpDevices, tpDevice, sFilePath, frmUpdate and bUpdateInProgress are shared
 * across these handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TPAPI.NetWrapper;
using System.Xml;
using System.IO;

namespace FirmwareUpdate
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Sizes the device array and is the capacity handed to TpApi_GetDeviceList.
        /// </summary>
        const uint MAX_DEVLIST = 4;
        /// <summary>
        /// Link codes matched against s_regDevInfo.libType in GetDeviceList to label each device;
        /// any other value is shown as "Unknown".
        /// </summary>
        const uint TPAPI_LNK_USB = 0;
        const uint TPAPI_LNK_1394_OHCI = 1;
        const uint TPAPI_LNK_1394_UB = 2;

        /// <summary>
        /// True from the confirmed Start click until RunWorkerCompleted; while set,
        /// MainForm_FormClosing cancels every close.
        /// </summary>
        private bool bUpdateInProgress;
        /// <summary>
        /// Filled by GetDeviceList; entry i belongs to combo item i, and
        /// devCombo_SelectedIndexChanged relies on that order.
        /// </summary>
        TpApiDevice[] tpDevices;
        /// <summary>
        /// The selected device: opened in devCombo_SelectedIndexChanged, closed there before
        /// another is chosen, and used by GetVersion and the worker.
        /// </summary>
        TpApiDevice tpDevice = null;
        TpApi tpApi = new TpApi();
        string sFilePath;
        /// <summary>
        /// Last pattern GetVersion applied, so the list is refreshed only on a change; it starts
        /// equal to the pattern InitAPI sets, so a first lookup with no manifest match causes no
        /// refresh.
        /// </summary>
        string sFileTemplate = "*.?.??.idx";

        /// <summary>
        /// Created at progress 0 in bw_ProgressChanged and updated by the later progress and
        /// completion handlers.
        /// </summary>
        FormUpdating frmUpdate;
        /// <summary>
        /// A new worker is built for each update in StartUpdateBtn_Click.
        /// </summary>
        BackgroundWorker bw = null;

        public MainForm()
        {
            InitializeComponent();
            // ParseManifest opens FirmwareManifest.xml by relative path, so the list and the
            // manifest both come from this working directory.
            FWListBox.SelectedPath = Directory.GetCurrentDirectory();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            bUpdateInProgress = false;
            // Runs synchronously; through GetDeviceList selecting index 0, the first device is
            // opened and its version checked before this returns.
            InitAPI();
            // Preselects the first file so Start has a file to send.
            if (FWListBox.Items.Count > 0)
            {
                FWListBox.SelectedIndex = 0;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without this cancel, TpApi_TerminateAPI below would run while the worker is still
            // sending data.
            if (bUpdateInProgress)
            {
                e.Cancel = true;  // Don't Exit
                return;
            }
            // close anything and terminate stuff before exiting
            if (tpApi != null) 
            {
                // ExitBtn_Click calls Close, so the Exit button also reaches this shutdown.
                tpApi.TpApi_TerminateAPI();
            }
        }

        private void ExitBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void devCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            TpApi.s_regDevInfo devInfo;
            TpApiError err;

            this.UseWaitCursor = true;

            // Closes the previous device so only the selected one is open.
            if (tpDevice != null) tpDevice.CloseDevice();
            // Resets to the full release list; GetVersion may narrow it again.
            FWListBox.Pattern = "*.?.??.idx";

            if (devCombo.Items.Count > 0)
            {
                // Indexes tpDevices by the combo position, which matches the order GetDeviceList
                // added items.
                tpDevice = tpDevices[devCombo.SelectedIndex];

                // Get Device Names
                string devName = "";
                devInfo = tpDevice.GetRegDevInfo();
                // device_name is zero-terminated; elements are appended up to the first zero.
                for (int i = 0; devInfo.device_name[i] != 0; ++i)
                {
                    devName += devInfo.device_name[i];
                }
                UpdateLabel.Text = devName;

                // Get Version of Device 
                err = tpDevice.OpenDevice();
                // The version is read only if the open succeeds and the device reports connected;
                // Start is enabled only when GetVersion also succeeds.
                if (err == TpApiError.TP_ERROR_NONE && tpDevice.DeviceConnected())
                {
                    StartUpdateBtn.Enabled = GetVersion(tpDevice);
                }
                else
                {
                    StartUpdateBtn.Enabled = false;
                }
            }
            else
            {
                // An empty combo means there is no device to update.
                StartUpdateBtn.Enabled = false;
            }

            this.UseWaitCursor = false;
        }

        #region File and Registration Manifest routines

        /// <summary>
        /// Confirms with the user, locks the form and starts the worker; all device work happens in
        /// bw_DoWork.
        /// </summary>
        private void StartUpdateBtn_Click(object sender, EventArgs e)
        {
            sFilePath = FWListBox.SelectedFile;

            // SelectedFile is null when no file is selected, so nothing starts.
            if (sFilePath == null) return;
            if (MessageBox.Show(this,
                    "Do not disconnect or otherwise interrupt the update process,  " +
                    "\r\nas this could render the device inoperable.  " +
                    "\r\n\nContinue with update?",
                    "Firmware Update",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation )
                != DialogResult.OK) return;

            // Set before the worker starts so the form cannot close and Start cannot be pressed
            // twice.
            bUpdateInProgress = true;
            StartUpdateBtn.Enabled = false;
            ExitBtn.Enabled = false;
            this.UseWaitCursor = true;

            bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = false;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            // The argument arrives as e.Argument, which bw_DoWork does not read.
            bw.RunWorkerAsync("Hello to worker");  // Start background thread
        }

        /// <summary>
        /// Runs on a worker thread, using tpDevice and sFilePath as they were set on the UI thread
        /// before the start.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            TpApiError err;
            byte[] idxData;

            try
            {
                // Progress 0 creates frmUpdate and shows it modally on the UI thread. ShowDialog's
                // message loop keeps running, so the progress-50 report and RunWorkerCompleted are
                // handled while the dialog is still open. It comes before the file is read, so a
                // read failure is shown in the dialog too.
                bw.ReportProgress(0);
                idxData = ReadFile(sFilePath);
                // Updating Firmware
                err = tpDevice.SendBulkData(TpApiDevice.eScnDataType.TP_SCANDATAIMAGE_IDX, ref idxData);

                // Reset Scanner after Update
                if (err == TpApiError.TP_ERROR_NONE)
                {
                    // Progress 50 and the reset happen only after a successful send; on failure
                    // the dialog keeps its first text until completion.
                    bw.ReportProgress(50);
                    tpDevice.ResetDevice();
                }

                // Result holds the TpApiError on the normal path, or the exception from the catch
                // below.
                e.Result = err;

            }
            catch (System.Exception ex)
            {
                // Catching here leaves e.Error null, so the exception reaches
                // bw_RunWorkerCompleted as Result.
                e.Result = ex;
            }
        }

        /// <summary>
        /// Runs on the UI thread after bw_DoWork and turns the open dialog into a result view, then
        /// unlocks the main form.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Success only if Result's text equals the name of TP_ERROR_NONE; an exception or any
            // other error code takes the else branch, which shows that text.
            if (!e.Cancelled && e.Error == null &&
                e.Result.ToString() == TpApiError.TP_ERROR_NONE.ToString())
            {
                // Rereads the device so the labels show the newly written firmware; the return
                // value is not used.
                GetVersion(tpDevice);
                frmUpdate.label1.Location = new Point(60, 16);
                frmUpdate.label1.Text = "Update Successful";
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                frmUpdate.label1.Location = new Point(55, 16);
                frmUpdate.label1.Text = e.Result.ToString();
                frmUpdate.label1.Font = new Font("Calibri", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
                frmUpdate.pBoxInfo.Image = FirmwareUpdate.Properties.Resources.error;
                System.Media.SystemSounds.Exclamation.Play();
            }

            // Switches the dialog from its progress view to a result view: progress picture and
            // second label hidden, info picture and exit button shown.
            frmUpdate.Text = " Update Complete";
            frmUpdate.bUpdateInProgress = false;
            frmUpdate.UseWaitCursor = false;
            frmUpdate.Cursor = Cursors.Default;
            frmUpdate.pBoxProgBar.Visible = false;
            frmUpdate.label2.Visible = false;
            frmUpdate.pBoxInfo.Visible = true;
            frmUpdate.btnExit.Visible = true;
            frmUpdate.Refresh();

            // Restores the idle state so Start, Exit and closing work again.
            this.bUpdateInProgress = false;
            this.StartUpdateBtn.Enabled = true;
            this.ExitBtn.Enabled = true;
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Raised on the UI thread; 0 and 50 are step markers, not percentages.
        /// </summary>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                // A new dialog for each update, placed relative to the main form, e.g. form at
                // (100, 50) gives the dialog (163, 166).
                frmUpdate = new FormUpdating();
                frmUpdate.Location = new Point(this.Location.X + 63, this.Location.Y + 116);
                frmUpdate.label1.Location = new Point(16, 16);
                frmUpdate.pBoxInfo.Visible = false;
                frmUpdate.pBoxProgBar.Visible = true;
                // ShowDialog returns only when the dialog is closed, so this handler stays inside
                // it for the whole update.
                frmUpdate.ShowDialog();
            }
            if (e.ProgressPercentage == 50)
            {
                frmUpdate.Text = " Reset Device";
                frmUpdate.label1.Text = "Resetting the Device...";
                frmUpdate.label2.Text = "This may take up to 15 seconds.  Please wait.";
                frmUpdate.Refresh();
            }

            return;
        }

        /// <summary>
        /// Reads the whole file into one array; if the FileStream constructor throws, no stream
        /// exists and the exception goes to the caller.
        /// </summary>
        private static byte[] ReadFile(string filePath)
        {
            //
            // Open file for reading.
            //
            System.IO.FileStream _FileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            try
            {
                // Create a byte array to read data from the file.
                int fileLength = (int)_FileStream.Length;
                // A zero-length file yields an empty array, since the first Read returns 0.
                byte[] FileByteData = new byte[fileLength];
                int ReadLength;
                int ReadOffset = 0;

                // Read may return fewer bytes than asked. The loop keeps the running offset in
                // ReadOffset until the buffer is full or Read returns 0. The int cast above assumes
                // the file is under 2 GB.
                while ((ReadLength = _FileStream.Read(FileByteData, ReadOffset, fileLength - ReadOffset)) > 0)
                {
                    ReadOffset += ReadLength;
                }
                return FileByteData;
            }

            finally
            {
                // Runs whether the read succeeds or throws.
                _FileStream.Close();
            }
        }

        /// <summary>
        /// Finds the model in FirmwareManifest.xml under root, group, then model node; a model node
        /// matches when its only attribute equals sModel and it has exactly two children. Returns
        /// false if the file is missing, no node matches, or loading fails.
        /// </summary>
        private bool ParseManifest(string sModel, ref string sVer, ref string sFile)
        {
            XmlDocument xmlDoc = new XmlDocument();

            // Load manifest file
            string xmlFile = "FirmwareManifest.xml";
            // Relative path, resolved against the current working directory.
            if (File.Exists(xmlFile))
            {
                try
                {
                    using (XmlTextReader reader = new XmlTextReader(xmlFile))
                    {
                        // A null resolver keeps the reader from fetching external DTDs or
                        // entities.
                        reader.XmlResolver = null;
                        xmlDoc.Load(reader);

                        foreach (XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
                        {
                            if (xmlNode.HasChildNodes)
                            {
                                // search through TouchPRINT model nodes
                                foreach (XmlNode tpNode in xmlNode.ChildNodes)
                                {
                                    // match node for model
                                    if ((tpNode.Attributes.Count == 1) && (tpNode.Attributes[0].Value == sModel))
                                    {
                                        // the model node must have two child nodes - version and file
                                        if (tpNode.ChildNodes.Count == 2)
                                        {
                                            // Children are checked by position, version first and
                                            // file second; a differently named child leaves that
                                            // ref unchanged, but true is still returned.
                                            if (tpNode.ChildNodes[0].Name == "FirmwareVersion")
                                            {
                                                sVer = tpNode.ChildNodes[0].InnerText;
                                            }
                                            if (tpNode.ChildNodes[1].Name == "FirmwareFile")
                                            {
                                                sFile = tpNode.ChildNodes[1].InnerText;
                                            }
                                            // The first matching node wins; later entries for the
                                            // same model are ignored.
                                            return true;  // found the model, return
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown and the method falls through to return false.
                    MessageBox.Show("Parse Manifest error: " + ex.ToString());
                }
            }
            return false;
        }

        #endregion

        #region TPAPI routines

        /// <summary>
        /// Shows the device's firmware version, compares it with the manifest, sets the status
        /// label and file pattern, and returns true whenever GetDeviceInfo succeeds, even with no
        /// manifest entry.
        /// </summary>
        private bool GetVersion(TpApiDevice dev)
        {
            TpApiDevice.s_devInfo devInfo;
            TpApiError err;
            devInfo = new TpApiDevice.s_devInfo();

            err = dev.GetDeviceInfo(ref devInfo);
            if (err == TpApiError.TP_ERROR_NONE)
            {
                // Get Model
                string model = "";
                // assy_model and sw_version are zero-terminated; elements are appended up to the
                // first zero.
                for (int i = 0; devInfo.assy_model[i] != 0; ++i)
                    model += devInfo.assy_model[i];

                // Get Firmware Version
                string fwVer = "";
                for (int i = 0; devInfo.sw_version[i] != 0; ++i)
                    fwVer += devInfo.sw_version[i];
                VerLabel.Text = fwVer;

                // Check Firmware Update Manifest
                string updateVer = "";
                string updateFile = "";
                // The name must have at least 8 characters because the last 8 are cut off below;
                // shorter names count as no recommendation.
                if (ParseManifest(model, ref updateVer, ref updateFile) && updateFile.Length >= 8)
                {
                    RecVersLabel.Text = updateVer;
                    RecFileLabel.Text = updateFile;

                    // set file list to all release files
                    updateFile = updateFile.Substring(0, updateFile.Length - 8);
                    // Example: "ABC.1.23.idx" loses its last 8 characters "1.23.idx", leaving
                    // "ABC.", so the pattern becomes "ABC.?.??.idx".
                    FWListBox.Pattern = updateFile + "?.??.idx";

                    // Exact string comparison; any difference in text, formatting included, counts
                    // as an update being recommended.
                    if (RecVersLabel.Text == fwVer)
                    {
                        UpdateLabel.Text = "No Update is Necessary";
                        UpdateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
                        UpdateLabel.BackColor = System.Drawing.SystemColors.Control;
                    }
                    else
                    {
                        UpdateLabel.Text = "An Update is Recommended";

                        UpdateLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                        UpdateLabel.BackColor = System.Drawing.SystemColors.Highlight;
                    }
                }
                // No Manifest Entry for Model, or no usable file name, so no recommendation
                else
                {
                    UpdateLabel.Text = "No Recommendation Available";
                    UpdateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
                    UpdateLabel.BackColor = System.Drawing.SystemColors.Control;

                    // set file list to all files
                    FWListBox.Pattern = "*.?.??.idx";
                }

                // if filelist changed, refresh and select first
                if (FWListBox.Pattern != sFileTemplate)
                {
                    // Records the new pattern so the next call refreshes only on a change.
                    sFileTemplate = FWListBox.Pattern;
                    FWListBox.Refresh();
                    if (FWListBox.Items.Count > 0)
                    {
                        // Reselects the first entry after the list changes.
                        FWListBox.SelectedIndex = 0;
                    }
                }
                return true;
            }
            else
            {
                // A failed read returns false, which leaves Start disabled in the caller.
                MessageBox.Show("GetVersion Failed" + err);
            }
            return false;
        }

        /// <summary>
        /// Asks the API for up to MAX_DEVLIST devices and fills devCombo with one "model - S/N -
        /// link" entry each, in the same order as tpDevices.
        /// </summary>
        TpApiError GetDeviceList()
        {
            TpApiError err;

            // Passed in holding the array capacity and afterwards used as the number of entries to
            // read.
            uint dev_count = MAX_DEVLIST;
            tpDevices = new TpApiDevice[MAX_DEVLIST];

            err = tpApi.TpApi_GetDeviceList(ref dev_count, ref tpDevices);

            if (err == TpApiError.TP_ERROR_NONE)
            {
                if (dev_count > 0)
                {
                    // Cleared only when devices were found; on zero devices or failure the old
                    // items stay.
                    devCombo.Items.Clear();
                    for (int i = 0; i < dev_count; ++i)
                    {
                        string assyModel = "";
                        string devSN = "";
                        string devLink = "";
                        TpApi.s_regDevInfo devInfo;

                        devInfo = tpDevices[i].GetRegDevInfo();
                        for (int j = 0; devInfo.assy_model[j] != 0; ++j)
                        {
                            assyModel += devInfo.assy_model[j];
                        }
                        for (int j = 0; devInfo.assy_sn[j] != 0; ++j)
                        {
                            devSN += devInfo.assy_sn[j];
                        }
                        switch (devInfo.libType)
                        {
                            case TPAPI_LNK_USB: 
                                devLink = "USB 2.0";
                                break;
                            case TPAPI_LNK_1394_OHCI: 
                                devLink = "IEEE1394 OHCI";
                                break;
                            case TPAPI_LNK_1394_UB: 
                                devLink = "IEEE1394 Unibrain";
                                break;
                            default: 
                                devLink = "Unknown";
                                break;
                        }

                        // Add to Device list Combo Box
                        devCombo.Items.Add("  " + assyModel + " - S/N " + devSN + " - " + devLink);
                    }
                }
                else
                {
                    // Zero devices is turned into a no-device error so InitAPI can show "No Device
                    // Found".
                    err = (TpApiError)TpErrors.TP_ERROR_NODEVICE;
                }
            }
            else
            {
                MessageBox.Show("GetDeviceList Failed " + err);
            }

            if (devCombo.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged when it changes, which opens the
                // device and reads its version.
                devCombo.SelectedIndex = 0;
            }
            return err;
        }

        /// <summary>
        /// Starts the API, lists devices and sets the initial state; Start stays disabled unless a
        /// device's version is read successfully.
        /// </summary>
        void InitAPI()
        {
            this.UseWaitCursor = true;

            // Restrict list to release files
            FWListBox.Pattern = "*.?.??.idx";
            StartUpdateBtn.Enabled = false;
            ExitBtn.Enabled = true;
            UpdateLabel.Text = "Initializing...";
            // Repaints now so "Initializing..." shows before the blocking API call.
            UpdateLabel.Refresh();

            // Started once from Load and ended by TpApi_TerminateAPI in MainForm_FormClosing.
            TpApiError err = tpApi.TpApi_InitializeApi();
            if (err != TpApiError.TP_ERROR_NONE)
            {
                UpdateLabel.Text = err.ToString();
            }
            else
            {
                err = GetDeviceList();
            }
            this.UseWaitCursor = false;

            if (err != TpApiError.TP_ERROR_NONE)
            {
                StartUpdateBtn.Enabled = false;
                // Any error other than no-device is shown by its enum name.
                if (err == (TpApiError)TpErrors.TP_ERROR_NODEVICE)
                    UpdateLabel.Text = "No Device Found";
                else
                    UpdateLabel.Text = err.ToString();
            }
        }
        #endregion

    }

}
