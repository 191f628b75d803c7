/*
 * Drives MainForm end to end on one shared STA thread, against a device list that the device API
 * reads from the file named by TPAPI_DEVICES. Each test gets a fresh temporary working folder
 * holding a copy of the manifest and three attached devices. Run posts the test body to the UI
 * thread and blocks until it ends. While the body runs, a timer answers every message box with
 * answer and closes every finished update dialog, recording both in messages and dialogs.
 * MainForm's private controls and fields are read by reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FirmwareUpdate;
using TPAPI.NetWrapper;
using Xunit;

// The tests share the working folder and TPAPI_DEVICES.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainFormTests : IDisposable
{
    readonly string oldDir = Directory.GetCurrentDirectory();
    /// <summary>
    /// A random name under the temp folder, so no two tests share files; Dispose deletes it.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    // What the timer saw: the text of each message box, and each finished update dialog.
    readonly List<string> messages = new List<string>();
    readonly List<FormUpdating> dialogs = new List<FormUpdating>();
    /// <summary>
    /// The reply the timer gives each message box: Cancel declines an update, and OK goes ahead.
    /// </summary>
    DialogResult answer = DialogResult.OK;

    public MainFormTests()
    {
        Directory.CreateDirectory(dir);
        // MainForm and the tests name the manifest and firmware files by relative path, so they
        // all resolve inside this folder once it becomes the working directory.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FirmwareManifest.xml"),
            Path.Combine(dir, "FirmwareManifest.xml"));
        Directory.SetCurrentDirectory(dir);
        // Fields are name;model;serial;link type;version, and link types 0, 1 and 2 show in the
        // combo as USB 2.0, IEEE1394 OHCI and IEEE1394 Unibrain.
        Devices("Live Scanner;LS-100;A1234;0;1.00", "Live Scanner;LS-200;B5678;1;2.10",
            "Live Scanner;LS-100;C9012;2;1.02");
    }

    public void Dispose()
    {
        // Windows will not delete the process's current directory, so the old one is restored
        // first.
        Directory.SetCurrentDirectory(oldDir);
        Directory.Delete(dir, true);
    }

    void Devices(params string[] lines)
    {
        File.WriteAllLines(Path.Combine(dir, "devices.txt"), lines);
        // The variable is process-wide, so the next MainForm lists these devices; calling with no
        // lines leaves an empty file and no devices.
        Environment.SetEnvironmentVariable("TPAPI_DEVICES", Path.Combine(dir, "devices.txt"));
    }

    static T Get<T>(object form, string name)
    {
        // A misspelt name makes GetField return null, and GetValue then throws a
        // NullReferenceException.
        return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    static string Text(MainForm form, string label)
    {
        return Get<Control>(form, label).Text;
    }

    // One UI thread serves every test: the toolkit posts the update's progress to the thread that
    // first made a window.
    static readonly BlockingCollection<Action> uiWork = StartUiThread();

    /// <summary>
    /// The thread is a background thread, so it never keeps the test process alive.
    /// </summary>
    static BlockingCollection<Action> StartUiThread()
    {
        var queue = new BlockingCollection<Action>();
        var thread = new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Blocks between items and never ends, as nothing calls CompleteAdding.
            foreach (Action work in queue.GetConsumingEnumerable()) work();
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return queue;
    }

    // Shows the main window, as Program does, while a timer answers each message box and closes
    // each update dialog that has finished.
    void Run(Action<MainForm> body)
    {
        Exception error = null;
        var done = new ManualResetEventSlim();
        uiWork.Add(() =>
        {
            // Its Tick runs on this thread whenever messages are pumped, even inside MessageBox's
            // modal loop or DoEvents, which is how a box that blocks the body still gets answered.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            try
            {
                timer.Tick += (s, e) => Answer();
                timer.Start();
                var form = new MainForm();
                form.Show();
                body(form);
                // The Exit test disposes the form itself, and closing it again would throw.
                if (!form.IsDisposed) form.Close();
            }
            catch (Exception ex)
            {
                // Kept and rethrown on the test thread at the end of Run, so xunit reports the
                // failure there.
                error = ex;
            }
            timer.Dispose();
            done.Set();
        });
        done.Wait();
        if (error != null) throw new Exception("UI thread failed", error);
    }

    void Answer()
    {
        foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
        {
            // The box is found by its type name, and its text is read from a private field.
            if (open.GetType().Name == "MessageBoxForm")
            {
                messages.Add((string)open.GetType().GetField("msgbox_text",
                    BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open));
                // Setting DialogResult ends the box's modal loop with that reply.
                open.DialogResult = answer;
            }
            else if (open is FormUpdating dialog && dialog.btnExit.Visible)
            {
                dialogs.Add(dialog);
                dialog.btnExit.PerformClick();
            }
        }
    }

    // Starts an update, checks that the main window locks while it runs, and waits for its end.
    void Update(MainForm form)
    {
        var start = Get<Button>(form, "StartUpdateBtn");
        var exit = Get<Button>(form, "ExitBtn");
        // Counting first makes the wait below end on this update's dialog, not on one left by an
        // earlier update.
        int shown = dialogs.Count;
        start.PerformClick();
        Assert.False(start.Enabled);
        Assert.False(exit.Enabled);
        // The close request must be refused while the update runs.
        form.Close();
        Assert.False(form.IsDisposed);
        // DoEvents lets the update's posted progress and the timer's ticks run; after 30 seconds
        // with no new dialog the test fails.
        for (DateTime begun = DateTime.Now; dialogs.Count == shown; Application.DoEvents())
            Assert.True(DateTime.Now - begun < TimeSpan.FromSeconds(30), "the update did not end");
        Assert.True(start.Enabled);
        Assert.True(exit.Enabled);
    }

    [Fact]
    public void Start_ListsTheAttachedDevices_OrReportsNone()
    {
        Run(form =>
        {
            var combo = Get<ComboBox>(form, "devCombo");
            // Each entry reads "  model - S/N serial - link name", in file order.
            Assert.Equal(new[] { "  LS-100 - S/N A1234 - USB 2.0", "  LS-200 - S/N B5678 - IEEE1394 OHCI",
                "  LS-100 - S/N C9012 - IEEE1394 Unibrain" }, combo.Items.Cast<string>());
            Assert.Equal(0, combo.SelectedIndex);
        });
        Devices();
        Run(form =>
        {
            // The empty device file set by Devices() leaves nothing to list.
            Assert.Equal("No Device Found", Text(form, "UpdateLabel"));
            Assert.False(Get<Button>(form, "StartUpdateBtn").Enabled);
        });
    }

    [Fact]
    public void DeviceCheck_ComparesTheVersionWithTheManifest()
    {
        Run(form =>
        {
            // The first device runs 1.00 while the manifest recommends 1.02 in LS-100.1.02.idx.
            Assert.Equal("1.00", Text(form, "VerLabel"));
            Assert.Equal("1.02", Text(form, "RecVersLabel"));
            Assert.Equal("LS-100.1.02.idx", Text(form, "RecFileLabel"));
            Assert.Equal("An Update is Recommended", Text(form, "UpdateLabel"));
            Assert.True(Get<Button>(form, "StartUpdateBtn").Enabled);
            var combo = Get<ComboBox>(form, "devCombo");
            combo.SelectedIndex = 1;
            Assert.Equal("2.10", Text(form, "VerLabel"));
            Assert.Equal("No Recommendation Available", Text(form, "UpdateLabel"));
            // The third device is an LS-100 that already runs 1.02.
            combo.SelectedIndex = 2;
            Assert.Equal("No Update is Necessary", Text(form, "UpdateLabel"));
        });
    }

    [Fact]
    public void DeviceCheck_ReportsAManifestThatIsNotXml()
    {
        // This overwrites the copied manifest in the working folder.
        File.WriteAllText("FirmwareManifest.xml", "not xml");
        Run(form =>
        {
            Assert.Equal("No Recommendation Available", Text(form, "UpdateLabel"));
            Assert.Equal("", Text(form, "RecVersLabel"));
        });
        // Exactly one message box appeared, naming the parse failure.
        Assert.StartsWith("Parse Manifest error", Assert.Single(messages));
    }

    [Fact]
    public void FileList_ShowsTheReleaseFiles_NarrowedToTheDevicesModel()
    {
        foreach (string name in new[] { "LS-200.2.10.idx", "LS-100.1.02.idx", "LS-100.idx", "notes.txt" })
            File.WriteAllText(name, "1.00");
        Run(form =>
        {
            var list = Get<ListBox>(form, "FWListBox");
            // LS-100.idx and notes.txt are left out of the LS-100 list.
            Assert.Equal(new[] { "LS-100.1.02.idx" }, list.Items.Cast<string>());
            Get<ComboBox>(form, "devCombo").SelectedIndex = 1;
            Assert.Equal(new[] { "LS-100.1.02.idx", "LS-200.2.10.idx" }, list.Items.Cast<string>());
            Assert.Equal(0, list.SelectedIndex);
        });
    }

    [Fact]
    public void Update_SendsTheChosenFile_AfterConfirmation()
    {
        // ResetDevice takes the image's first line as the new version, so the device reports 1.02
        // after the update.
        File.WriteAllText("LS-100.1.02.idx", "1.02\r\nfirmware image");
        Run(form =>
        {
            // Cancel declines at the confirmation box, so no update starts and the start button
            // stays enabled.
            answer = DialogResult.Cancel;
            Get<Button>(form, "StartUpdateBtn").PerformClick();
            Assert.Single(messages);
            Assert.True(Get<Button>(form, "StartUpdateBtn").Enabled);
            answer = DialogResult.OK;
            Update(form);
            Assert.Equal("Update Successful", Assert.Single(dialogs).label1.Text);
            Assert.Equal("1.02", Text(form, "VerLabel"));
            Assert.Equal("No Update is Necessary", Text(form, "UpdateLabel"));
        });
    }

    [Fact]
    public void Update_ShowsTheError_ForAnEmptyOrMissingFile()
    {
        // An empty image makes SendBulkData return TP_ERROR_BADPARAM, whose name the dialog shows
        // beside an icon, and the version stays 1.00.
        File.WriteAllText("LS-100.1.02.idx", "");
        Run(form =>
        {
            Update(form);
            var dialog = Assert.Single(dialogs);
            Assert.Equal(TpApiError.TP_ERROR_BADPARAM.ToString(), dialog.label1.Text);
            Assert.NotNull(dialog.pBoxInfo.Image);
            Assert.Equal("1.00", Text(form, "VerLabel"));
            // A file that is gone when the update starts gets a dialog of its own.
            File.Delete("LS-100.1.02.idx");
            Update(form);
            // dialogs[1] is the second update's dialog, since the first one is still in the list.
            Assert.Contains("FileNotFoundException", dialogs[1].label1.Text);
        });
    }

    [Fact]
    public void Exit_ClosesTheWindow_AndTerminatesTheApi()
    {
        Run(form =>
        {
            // The device opened at start stays connected until Exit terminates the API, which
            // closes every listed device.
            var device = Get<TpApiDevice>(form, "tpDevice");
            Assert.True(device.DeviceConnected());
            Get<Button>(form, "ExitBtn").PerformClick();
            Assert.True(form.IsDisposed);
            Assert.False(device.DeviceConnected());
        });
    }
}
