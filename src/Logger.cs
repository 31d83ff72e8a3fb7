/*
 * Writes timestamped messages to a WinForms list box and, once SetLogPath has run, to a log file;
 * error messages are also copied to an error file. SetListBox must be called before Log, because
 * Log uses the stored list box directly. The list box is owner-drawn: m_alLogColours holds one
 * error flag per added line, in the same order as the list items, and the draw handler picks red
 * or green by item index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyTV
{
    class Logger
    {
		private static ListBox m_logListBox;
		private delegate void log(ListBox lstListBox, string sMsg);
		private static System.Collections.ArrayList m_alLogColours = new System.Collections.ArrayList();
		private static string m_sLogPath = string.Empty;
		private static string m_sErrPath = string.Empty;

        public static void SetListBox(ListBox lstBox)
        {
            lstBox.DrawMode = DrawMode.OwnerDrawVariable;
            lstBox.DrawItem += new DrawItemEventHandler(logDrawItemHandler);

            m_logListBox = lstBox;
        }

		public static void Log(string sMsg, bool bErr)
		{
			sMsg = (System.DateTime.Now).ToString() + " -> " + sMsg;
			// The flag is added before the item, so it already exists when the item at that index
			// is drawn.
			m_alLogColours.Add(bErr);

			// Calls from a worker thread are marshalled to the list box's UI thread with Invoke.
			if (m_logListBox.InvokeRequired)
				m_logListBox.Invoke(new log(DoLog), new object[] {m_logListBox, sMsg});
			else
				DoLog(m_logListBox, sMsg);

			if (m_sLogPath != string.Empty)
			{// Log to file
				System.IO.File.AppendAllText(m_sLogPath, sMsg + "\r\n");
				if (bErr)
					System.IO.File.AppendAllText(m_sErrPath, sMsg + "\r\n");
			}
		}

		public static void LogToErrFile(string sMsg)
		{// Log to Error log file only, no logging to UI
			if (m_sErrPath != string.Empty)
			{
				sMsg = (System.DateTime.Now).ToString() + " -> " + sMsg;
				System.IO.File.AppendAllText(m_sErrPath, sMsg + "\r\n");
			}
		}
		private static void DoLog(ListBox l, string s)
		{
			l.Items.Add(s);
			// Scrolls the newest line into view.
			l.TopIndex = l.Items.Count - 1;
			l.Refresh();
		}

        public static void logDrawItemHandler(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Index is -1 when there is no item to draw, for example in an empty list.
            if (e.Index != -1)
            {
                // Perform drawing ourselves, must draw correct list item due to logging flicker issue
                using (Font font = new Font(FontFamily.GenericMonospace, 8, FontStyle.Bold))
                using (SolidBrush brush = new SolidBrush((bool)m_alLogColours[e.Index] ? Color.Red : Color.Green))
                    e.Graphics.DrawString((string)m_logListBox.Items[e.Index], font, brush, e.Bounds);
            }
        }

	    public static void SetLogPath(string sLogPath)
	    {
		    if (!System.IO.Directory.Exists(sLogPath))
			    System.IO.Directory.CreateDirectory(sLogPath);

		    m_sLogPath = sLogPath + "\\MyTV.log";
		    m_sErrPath = sLogPath + "\\MyTV.err";
	    }
    }
}
