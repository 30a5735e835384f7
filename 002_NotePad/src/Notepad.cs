/*
 * A RichTextBox-based editor window that opens and saves RTF files through its context menu and
 * also serves as an output pane for number grids and lists. The constructor builds the box and
 * menu, then stores a hash of the current RTF in stotal. Open, Save, Save As and Exit compare that
 * stored hash with a fresh one to decide whether to prompt about unsaved edits. The form title
 * doubles as the save path, and an empty title sends Save to Save As.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace NotePad
{
	public class Notepad : Form
	{
        /// <summary>
        /// Change detection hashes every character of the RTF markup with its position, so swapping
        /// two characters changes it too; each read re-serializes the whole document.
        /// </summary>
        private ulong total
          {
             get{
		         // The multiply wraps silently once the value passes ulong's range; for "ab",
		         // 0*31+97=97, then 97*31+98=3105.
		         ulong sum = 0;
		         foreach(char c in box.Rtf) sum = sum * 31 + (ulong)c;
		          return sum;
	             }
	      }
        /// <summary>
        /// Hash taken at construction and after each successful load or save; a mismatch with total
        /// marks unsaved edits.
        /// </summary>
        private ulong stotal;
		public RichTextBox box = new RichTextBox();

		public Notepad(string title)
		 {
            // Must run first so ClientRectangle is already 400x300 when the box is sized from it
            // below.
            InitializeComponent();
            Text = title;

            box.Parent = this;
			box.Location = ClientRectangle.Location;
			box.Size = ClientRectangle.Size;
			box.Font = new Font("Lucida Console",8.0f);
			box.Multiline = true;
			box.WordWrap = false;
			// One tab stop, 125 pixels from the left edge.
			box.SelectionTabs=new int[]{125};
			box.Clear();

			box.ContextMenu = new ContextMenu();
			box.ContextMenu.MenuItems.Add(new MenuItem("Open"));
			box.ContextMenu.MenuItems.Add(new MenuItem("Save"));
			box.ContextMenu.MenuItems.Add(new MenuItem("Save As"));
			box.ContextMenu.MenuItems.Add(new MenuItem("Select All"));
			box.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
			box.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
			box.ContextMenu.MenuItems.Add(new MenuItem("Font"));
			box.ContextMenu.MenuItems.Add(new MenuItem("Exit"));

			// Handlers are bound by index, so these indices must follow the order in which the
			// items were added above.
			box.ContextMenu.MenuItems[0].Click+=new System.EventHandler(rtb_Open);
			box.ContextMenu.MenuItems[1].Click+=new System.EventHandler(rtb_Save);
			box.ContextMenu.MenuItems[2].Click+=new System.EventHandler(rtb_SaveAs);
			box.ContextMenu.MenuItems[3].Click+=new System.EventHandler(rtb_Select_All);
			box.ContextMenu.MenuItems[4].Click+=new System.EventHandler(rtb_Copy);
			box.ContextMenu.MenuItems[5].Click+=new System.EventHandler(rtb_Paste);
			box.ContextMenu.MenuItems[6].Click+=new System.EventHandler(rtb_Font);
			box.ContextMenu.MenuItems[7].Click+=new System.EventHandler(rtb_Exit);

			Resize+=new System.EventHandler(frm_Resize);
			// Taken after Clear so a fresh, empty document counts as unchanged.
			stotal = total;
		}

		private void rtb_Open(object sender, EventArgs e){

			if(stotal != total)
			{
            DialogResult result = MessageBox.Show("Do you want to save changes?","Warning !",
				MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
            switch (result)
            {
	            case DialogResult.Yes:
		            // If Save As is cancelled here, opening stops and the unsaved edits stay.
		            rtb_Save(sender, e);
		            // The hash still differs only when the save did not happen, for example when
		            // Save As was dismissed.
		            if(stotal != total) return;
		            break;
	            case DialogResult.No:
		            break;
	            case DialogResult.Cancel:
		            return;
            }
			}
			OpenFileDialog dlgOpen = new OpenFileDialog();
			dlgOpen.Filter= "rtf files (*.rtf)|*.rtf|doc files (*.doc)|*.doc|All files (*.*)|*.*";
			dlgOpen.ShowDialog();
			// A dismissed dialog leaves FileName empty.
			if(dlgOpen.FileName == "") return;
			try
			{
			// Assigning text that is not valid RTF throws, so the catch reports it and the title
			// and hash keep their old values.
			using(StreamReader reader=new StreamReader(dlgOpen.FileName))
			box.Rtf=reader.ReadToEnd();
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message,"Error");
				return;
			}
			// The title doubles as the save path, so it keeps the whole path.
			Text = dlgOpen.FileName;
			stotal = total;
		}

		private void rtb_Save(object sender, EventArgs e){
			// An empty title means no file is known yet.
			if(Text == "")rtb_SaveAs(sender,e);
			else
			{
				box.SaveFile(Text);
				stotal = total;
			}
		}

		private void rtb_SaveAs(object sender, EventArgs e){
			SaveFileDialog dlgSave = new SaveFileDialog();
			dlgSave.Filter= "rtf files (*.rtf)|*.rtf|doc files (*.doc)|*.doc|All files (*.*)|*.*";
			dlgSave.ShowDialog();
			if(dlgSave.FileName == "") return;
			// Only the part after the last backslash is kept as the title, so a later Save writes
			// to that bare name.
			Text = dlgSave.FileName.Substring(dlgSave.FileName.LastIndexOf('\\')+1
				,dlgSave.FileName.Length-dlgSave.FileName.LastIndexOf('\\')-1);
			box.SaveFile(dlgSave.FileName);
			stotal = total;
		}

		private void rtb_Select_All(object sender, EventArgs e){
			box.SelectAll();
		}

		private void rtb_Copy(object sender, EventArgs e){
			box.Copy();
		}
		private void rtb_Paste(object sender, EventArgs e){
			box.Paste();
		}

		private void rtb_Font(object sender, EventArgs e){
			FontDialog dlgFont = new FontDialog();
			if(dlgFont.ShowDialog() != DialogResult.OK) return;
			box.SelectionFont=dlgFont.Font;
		}

		private void rtb_Exit(object sender, EventArgs e){
			if(stotal != total)
			{
            DialogResult result = MessageBox.Show("Do you want to save changes?","Warning !",
				MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
            switch (result)
            {
	            case DialogResult.Yes:
		            rtb_Save(sender, e);
		            // A dismissed Save As leaves the hashes different, so the window stays open.
		            if(stotal != total) return;
		            break;
	            case DialogResult.No:
		            Close();
		            break;
	            case DialogResult.Cancel:
		            return;
            }
			}
			Close();
		}

		private void frm_Resize(object sender, EventArgs e){
			// Only the size follows the form; the box stays at the client origin.
			box.Size = ClientRectangle.Size;
		}
		/// <summary>
		/// Prints rows Istart..Iend and columns Jstart..Jend, both ends included, so Iend and Jend
		/// must be valid indices. frmt is applied to each value with nothing between them, so it
		/// must carry its own spacing, such as "{0,8:F2}".
		/// </summary>
		public void WriteMat(string frmt, double[,] f,int Istart,int Jstart,int Iend,int Jend)
		{
			box.AppendText("\n");
			for(int i = Istart;i <= Iend;++i)
			{
				for(int j = Jstart;j <= Jend;++j)
				{
					box.AppendText(string.Format(frmt,f[i, j]));
				}
				box.AppendText("\n");
			}
		}

		public void WriteMat(string frmt, int[,] f,int Istart,int Jstart,int Iend,int Jend)
		{
			box.AppendText("\n");
			for(int i = Istart;i <= Iend;++i)
			{
				for(int j = Jstart;j <= Jend;++j)
				{
					box.AppendText(string.Format(frmt,f[i, j]));
				}
				box.AppendText("\n");
			}
		}


		/// <summary>
		/// T is the last index, so T=2 prints a 3x3 block from f[0,0] to f[2,2].
		/// </summary>
		public void WriteMat(string frmt, double[,] f,int T)
		{
			box.AppendText("\n");
			for(int i = 0;i <= T;++i)
			{
				for(int j = 0;j <= T;++j)
				{
					box.AppendText(string.Format(frmt,f[i, j]));
				}
				box.AppendText("\n");
			}
		}
		/// <summary>
		/// Prints T+1 values, one per line.
		/// </summary>
		public void WriteMat(string frmt, double[] f,int T)
		{
			box.AppendText("\n");
			for(int i = 0;i <= T;++i)
			{
				box.AppendText(string.Format(frmt,f[i]));
				box.AppendText("\n");
			}
		}
		public void WriteList(string frmt, List<double> f)
		{
			box.AppendText("\n");
			foreach(double d in f)
			{
					box.AppendText(string.Format(frmt,d));
					box.AppendText("\n");
			}
		}
		
		/// <summary>
		/// A null row still produces an empty line, which keeps line positions matching row
		/// indices.
		/// </summary>
		public void WriteMat(string frmt, double[][] f)
		{
			box.AppendText("\n");

			for(int i = 0;i < f.Length;++i)
			{
				if(f[i]!=null)
				{
				for(int j = 0;j < f[i].Length;++j)
				{
					box.AppendText(string.Format(frmt,f[i][j]));
				}
				}
				box.AppendText("\n");
			}
		}

		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Notepad
			// 
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.Name = "Notepad";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
