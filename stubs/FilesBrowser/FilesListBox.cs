// Small replacement for the outside file list control library that MainForm places, which no
// registry serves. It holds only the members that MainForm calls: a list box showing the names
// of the files in SelectedPath that match Pattern, sorted by name. Icons are left out.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FilesBrowser
{
    public enum IconSize
    {
        Small
    }

    public class FilesListBox : ListBox
    {
        string selectedPath;
        string pattern = "*";

        public IconSize FileIconSize { get; set; }

        public string SelectedPath
        {
            get { return selectedPath; }
            set { selectedPath = value; Refresh(); }
        }

        public string Pattern
        {
            get { return pattern; }
            set { pattern = value; Refresh(); }
        }

        // Full path of the selected file, or null when nothing is selected.
        public string SelectedFile
        {
            get { return SelectedIndex < 0 ? null : Path.Combine(selectedPath, (string)SelectedItem); }
        }

        // Lists again and repaints. It hides Control.Refresh rather than overriding it, so the
        // repaints that the toolkit asks for itself keep the list and its selection.
        public new void Refresh()
        {
            Items.Clear();
            if (selectedPath != null)
            {
                Items.AddRange(Directory.GetFiles(selectedPath, pattern).Select(Path.GetFileName)
                    .OrderBy(name => name, StringComparer.OrdinalIgnoreCase).ToArray());
            }
            base.Refresh();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, (string)Items[e.Index], e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
        }
    }
}
