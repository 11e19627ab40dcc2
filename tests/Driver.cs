using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using mirabyte.Mobile.TouchControls2;
using Xunit;

namespace GooTranslate2.Tests
{
    // Starts the services' stand-in (stubs/services.py) on a free port and sends every web request through it.
    public sealed class Services : IDisposable
    {
        private readonly Process process;

        public Services()
        {
            process = Process.Start(new ProcessStartInfo("python3", "services.py 0")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", int.Parse(process.StandardOutput.ReadLine()));
            // Mono locks the web classes for good when a thread is aborted while they first start: start them here.
            new WebClient().DownloadString("http://translate.google.com/translate_a/t?text=a&hl=en&tl=es");
        }

        public void Dispose()
        {
            process.Kill();
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<Services>
    {
    }

    // Drives the program as a user does: clicks, typing and answers to its dialogs.
    public static class Driver
    {
        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void Click(Control control)
        {
            control.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void ClickItem(TouchListBox list, int index)
        {
            int top = list.Items.Take(index).Sum(item => item.Height);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 10, top + list.Items[index].Height / 2, 0);
            list.GetType().GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { click });
        }

        // Answers the next modal dialog of type T once it is open: the program's modal loop runs the timer.
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible && form.Modal);
                if (dialog == null) return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        // Closes the next message box once it is open; the check it returns tells whether one was.
        public static Func<bool> CloseMessage()
        {
            bool shown = false;
            Answer<Form>(message =>
            {
                shown = true;
                message.Close();
            });
            return () => shown;
        }

        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Types the text and presses Translate, then waits for the new row.
        public static MyListItem Translate(Form1 form, string text)
        {
            TouchListBox list = Field<TouchListBox>(form, "touchListBox1");
            int rows = list.Items.Count;
            Field<TouchTextBox>(form, "touchTextBox1").TextBoxText = text;
            Click(Field<TouchPictureButton>(form, "touchPictureButton1"));
            WaitFor(() => list.Items.Count > rows);
            return (MyListItem)list.Items[0];
        }
    }
}
