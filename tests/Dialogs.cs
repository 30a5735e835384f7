using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

static class Dialogs
{
    // A folder of its own for the files that the dialogs choose. Mono's file dialog can hang when
    // it closes on a folder of many files, such as the temporary folder.
    internal static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    // Makes the call and answers the modal dialogs that it opens, in order. An answer is the text
    // of the button to press, or else a file name typed into the file dialog.
    internal static void Answer(Action call, params string[] answers)
    {
        Queue<string> left = new Queue<string>(answers);
        List<Form> answered = new List<Form>();
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms)
                if (form.Modal && !answered.Contains(form) && left.Count > 0)
                {
                    string answer = left.Dequeue();
                    if (left.Count == 0) timer.Stop();
                    foreach (Control control in form.Controls)
                        if (control is Button && control.Text == answer)
                        {
                            answered.Add(form);
                            ((Button)control).PerformClick();
                            return;
                        }
                    foreach (Control control in form.Controls)
                        if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                            control.Text = answer;
                    return;
                }
        };
        timer.Start();
        call();
        timer.Dispose();
    }
}
