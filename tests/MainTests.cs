/*
 * Drives Main through its private click handlers by reflection, while Dialogs.Answer handles the
 * modal dialogs those handlers open. Each answer either types a file name or presses a button.
 * Opened writes the three-step series to a text file and loads it through bOpen_Click. The tests
 * then execute, save or load, and read Main's private fields (method, rtb, textBoxEpsilon) to
 * check the outcome. They cover three cases: a save and load round trip that keeps the regression
 * and best order, the refusal of a file holding another serialized class, and the refusal messages
 * for a premature save and a non-numeric threshold.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Segmentation;
using Xunit;

public class MainTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    // Presses a button of Main by calling its handler, and answers the dialogs that it opens.
    static void Press(Main main, string handler, params string[] answers)
    {
        // The handler gets a null sender and EventArgs.Empty. The answers are consumed in the
        // order the dialogs appear.
        Dialogs.Answer(() => typeof(Main).GetMethod(handler, Private).Invoke(main, new object[] { null, EventArgs.Empty }), answers);
    }

    internal static object Field(Main main, string name)
    {
        return typeof(Main).GetField(name, Private).GetValue(main);
    }

    // A Main that has opened a file of the three steps.
    static Main Opened()
    {
        string path = Path.Combine(Dialogs.Folder, "steps.txt");
        // Skip(1) drops the extra leading element of source.data, so the file holds only the 30
        // values. The "R" invariant format writes each double so it reads back to the same value.
        File.WriteAllLines(path, MethodTests.Steps(0).source.data.Skip(1).Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        Main main = new Main();
        // The path is typed into the file dialog's name box, and then "Open" is pressed.
        Press(main, "bOpen_Click", path, "Open");
        File.Delete(path);
        return main;
    }

    [Fact]
    public void LoadedMethodKeepsItsRegression()
    {
        string path = Path.Combine(Dialogs.Folder, "steps.seg");
        Main main = Opened();
        Press(main, "bExecute_Click");
        Press(main, "bSave_Click", path, "Save");
        Main loading = new Main();
        Press(loading, "bLoad_Click", path, "Open");
        File.Delete(path);
        Method method = (Method)Field(main, "method"), loaded = (Method)Field(loading, "method");
        main.Dispose();
        loading.Dispose();

        double a, s, loadedA, loadedS;
        // Both methods are asked for the type-1 coefficients of positions 11..20. After a load
        // these must equal the originals exactly.
        method.segment.RegCoeff(1, 11, 20, out a, out s);
        loaded.segment.RegCoeff(1, 11, 20, out loadedA, out loadedS);
        Assert.Equal(a, loadedA);
        Assert.Equal(s, loadedS);
        Assert.Equal(new Test(1, 95, method).Order, new Test(1, 95, loaded).Order);
    }

    [Serializable]
    class Foreign
    {
        /// <summary>
        /// This static flag is set only by the OnDeserialized callback, so it stays false unless a
        /// Foreign instance is actually built.
        /// </summary>
        internal static bool built;
        [OnDeserialized]
        void Built(StreamingContext context) { built = true; }
    }

    [Fact]
    public void LoadBuildsNoOtherClass()
    {
        string path = Path.Combine(Dialogs.Folder, "foreign.seg");
        using (Stream stream = File.Create(path))
            new BinaryFormatter().Serialize(stream, new Foreign());
        Main main = new Main();
        Press(main, "bLoad_Click", path, "Open");
        File.Delete(path);
        string text = ((RichTextBox)Field(main, "rtb")).Text;
        main.Dispose();
        // A false flag shows that loading refused the file before deserializing any Foreign
        // object.
        Assert.False(Foreign.built);
        Assert.Contains("could not be loaded", text);
    }

    [Fact]
    public void SaveBeforeExecuteAndAWordAsThresholdAreRefused()
    {
        Main main = Opened();
        RichTextBox rtb = (RichTextBox)Field(main, "rtb");
        // Cancels the save dialog, should one open.
        Press(main, "bSave_Click", "Cancel");
        Assert.Contains("Nothing to save!", rtb.Text);
        ((TextBox)Field(main, "textBoxEpsilon")).Text = "abc";
        Press(main, "bExecute_Click");
        Assert.Contains("'abc' is not a number", rtb.Text);
        // A rejected threshold leaves method null, which shows no search ran.
        Assert.Null(Field(main, "method"));
        main.Dispose();
    }
}
