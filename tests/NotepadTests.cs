/*
 * Checks Notepad in three ways: saving writes RTF to the path given to its constructor, exit
 * cancelled at the save dialog keeps the window and its text, and WriteMat and WriteList format
 * their rows. Private handlers are invoked by reflection with null arguments.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NotePad;
using Xunit;

public class NotepadTests
{
    [Fact]
    public void SaveWritesToTheFileInTheTitle()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".rtf");
        Notepad notepad = new Notepad(path);
        notepad.box.Text = "saved line";
        typeof(Notepad).GetMethod("rtb_Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(notepad, new object[] { null, null });
        notepad.Dispose();
        string saved = File.ReadAllText(path);
        File.Delete(path);
        Assert.StartsWith("{\\rtf", saved);
        Assert.Contains("saved line", saved);
    }

    [Fact]
    public void ExitStaysWhenSaveIsCancelled()
    {
        Notepad notepad = new Notepad(null);
        notepad.Show();
        notepad.box.Text = "unsaved line";
        // The answers are "Yes" to the save prompt and then "Cancel" in the dialog that follows
        // it.
        Dialogs.Answer(() => typeof(Notepad).GetMethod("rtb_Exit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(notepad, new object[] { null, null }), "Yes", "Cancel");
        Assert.False(notepad.IsDisposed);
        Assert.Equal("unsaved line", notepad.box.Text);
        notepad.Dispose();
    }

    [Fact]
    public void WriteMatAndWriteListWriteFormattedRows()
    {
        Notepad notepad = new Notepad(null);
        // This takes rows 1..2 and columns 0..1 of the 3x3 matrix, giving rows "4 5" and "7 8" at
        // width 4.
        notepad.WriteMat("{0,4}", new double[,] { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 } }, 1, 0, 2, 1);
        notepad.WriteMat("{0,3}", new[] { new double[] { 1, 2 }, null, new double[] { 3 } });
        notepad.WriteList("{0,3:F0}", new List<double> { 7, 12 });
        string text = notepad.box.Text;
        notepad.Dispose();
        // Each write opens with a newline, and the null row of the jagged array comes out as an
        // empty line.
        Assert.Equal("\n   4   5\n   7   8\n\n  1  2\n\n  3\n\n  7\n 12\n", text);
    }
}
