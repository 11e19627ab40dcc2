using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using mirabyte.Mobile.TouchControls2;
using Xunit;
using static GooTranslate2.Tests.Driver;

namespace GooTranslate2.Tests
{
    // One test for each thing a user does with the program, through Form1 as Program.Main creates it.
    [Collection("program")]
    public class ProgramTests
    {
        [Fact]
        public void StartShowsEnglishToSpanishAndAnEmptyList()
        {
            using (Form1 form = Start())
            {
                Assert.Equal("English", Field<TouchPictureButton>(form, "touchPictureButton2").Text);
                Assert.Equal("en", form.fromLanCode);
                Assert.Equal("Spanish", Field<TouchPictureButton>(form, "touchPictureButton3").Text);
                Assert.Equal("es", form.toLanCode);
                Assert.Equal("Translate", Field<TouchPictureButton>(form, "touchPictureButton1").Text);
                Assert.Empty(Field<TouchListBox>(form, "touchListBox1").Items);
            }
        }

        [Fact]
        public void TranslateAddsARowOnTopAndAnEmptyBoxDoesNothing()
        {
            using (Form1 form = Start())
            {
                TouchPictureButton translate = Field<TouchPictureButton>(form, "touchPictureButton1");
                Click(translate);
                Assert.Equal("Translate", translate.Text);
                Assert.Null(form.t);

                Field<TouchTextBox>(form, "touchTextBox1").TextBoxText = "Where is the library?";
                Click(translate);
                Assert.Equal("Cancel Request", translate.Text);
                TouchListBox list = Field<TouchListBox>(form, "touchListBox1");
                WaitFor(() => list.Items.Count == 1);

                MyListItem row = (MyListItem)list.Items[0];
                Assert.Equal("Phrase (EN):Where is the library?", row.Text);
                Assert.Equal("Translation (ES):", row.TText);
                Assert.Contains("biblioteca", row.SubText);
                Assert.Equal("", row.Roman);
                Assert.Equal("es", row.Tag);
                Assert.Equal("Translate", translate.Text);

                // A language pair the service lacks: its error is shown, the list stays.
                form.toLanCode = "de";
                Func<bool> told = CloseMessage();
                Click(translate);
                WaitFor(() => told() && !form.t.IsAlive);
                Assert.Equal("Translate", translate.Text);
                Assert.Single(list.Items);
            }
        }

        [Fact]
        public void RomanizesATranslationInAnotherScript()
        {
            using (Form1 form = Start())
            {
                form.fromLanCode = "ru";
                form.toLanCode = "uk";
                MyListItem row = Translate(form, "Где библиотека?");
                Assert.Matches(@"\p{IsCyrillic}", row.SubText);
                Assert.Matches("^[A-Za-z]", row.Roman);
                Assert.DoesNotMatch(@"\p{IsCyrillic}", row.Roman);

                row = Translate(form, "Где библиотека & музей?");
                Assert.Contains("& музей", row.SubText);
                Assert.Contains("& muzej", row.Roman);
            }
        }

        [Fact]
        public void CancelRequestDropsTheRequest()
        {
            using (Form1 form = Start())
            {
                TouchPictureButton translate = Field<TouchPictureButton>(form, "touchPictureButton1");
                Field<TouchTextBox>(form, "touchTextBox1").TextBoxText = "Where is the library?";
                Click(translate);
                Click(translate);
                Assert.Equal("Translate", translate.Text);
                WaitFor(() => !form.t.IsAlive);
                Application.DoEvents();
                Assert.Empty(Field<TouchListBox>(form, "touchListBox1").Items);

                // Dropped requests give their connections back.
                foreach (int request in new[] { 1, 2 })
                {
                    Click(translate);
                    Thread.Sleep(50);
                    Click(translate);
                    WaitFor(() => !form.t.IsAlive);
                }
                Assert.Contains("biblioteca", Translate(form, "Where is the library?").SubText);
            }
        }

        [Fact]
        public void TheLanguageDialogSetsTheButtonAndItsCode()
        {
            using (Form1 form = Start())
            {
                TouchPictureButton from = Field<TouchPictureButton>(form, "touchPictureButton2");
                TouchPictureButton to = Field<TouchPictureButton>(form, "touchPictureButton3");
                TouchListDefaultItem[] items = null;
                int selected = -1;
                Answer<languages>(dialog =>
                {
                    TouchListBox list = Field<TouchListBox>(dialog, "langList");
                    items = list.Items.Cast<TouchListDefaultItem>().ToArray();
                    selected = list.SelectedIndex;
                    ClickItem(list, 1);
                });
                Click(from);
                Assert.Equal(53, items.Length);
                Assert.Equal(0, selected);
                Assert.Equal("Text to speech enabled", items[1].SubText);
                Assert.Null(items.Single(item => item.Text == "Arabic").SubText);
                Assert.Equal("French", from.Text);
                Assert.Equal("fr", form.fromLanCode);

                // A click beside the list changes nothing.
                Answer<languages>(dialog => Click(dialog));
                Click(from);
                Assert.Equal("French", from.Text);
                Assert.Equal("fr", form.fromLanCode);

                Answer<languages>(dialog => ClickItem(Field<TouchListBox>(dialog, "langList"), 0));
                Click(to);
                Assert.Equal("English", to.Text);
                Assert.Equal("en", form.toLanCode);
            }
        }

        [Fact]
        public void SwapExchangesTheLanguages()
        {
            using (Form1 form = Start())
            {
                Click(Field<TouchPictureButton>(form, "touchPictureButton4"));
                Assert.Equal("Spanish", Field<TouchPictureButton>(form, "touchPictureButton2").Text);
                Assert.Equal("English", Field<TouchPictureButton>(form, "touchPictureButton3").Text);
                Assert.Equal("es", form.fromLanCode);
                Assert.Equal("en", form.toLanCode);
            }
        }

        [Fact]
        public void TheExtraButtonClearsTheTextBox()
        {
            using (Form1 form = Start())
            {
                TouchTextBox box = Field<TouchTextBox>(form, "touchTextBox1");
                box.TextBoxText = "Where is the library?";
                Click(box.Controls.OfType<TouchPictureButton>().Single());
                Assert.Equal("", box.TextBoxText);
            }
        }

        [Fact]
        public void InstantTranslationKeepsOnlyTheNewestRow()
        {
            using (Form1 form = Start())
            {
                TouchCheckBox instant = Field<TouchCheckBox>(form, "touchCheckBox1");
                Click(instant);
                Assert.True(instant.Checked);
                Assert.True(form.useOne);

                TouchTextBox box = Field<TouchTextBox>(form, "touchTextBox1");
                TouchListBox list = Field<TouchListBox>(form, "touchListBox1");
                box.TextBoxText = "Where";
                WaitFor(() => list.Items.Count == 1);
                box.TextBoxText = "Where is the library?";
                WaitFor(() => ((MyListItem)list.Items[0]).Text == "Phrase (EN):Where is the library?");
                WaitFor(() => !form.t.IsAlive);
                Assert.Single(list.Items);

                // Quick edits, a letter at a time: no row shows an older edit's translation.
                TouchListItem last = list.Items[0];
                foreach (int length in Enumerable.Range(1, 10)) box.TextBoxText = "The museum".Substring(0, length);
                WaitFor(() =>
                {
                    Assert.Contains(list.Items[0] == last ? "biblioteca" : "museo", ((MyListItem)list.Items[0]).SubText);
                    return !form.t.IsAlive;
                });
                Assert.Equal("Phrase (EN):The museum", ((MyListItem)list.Items[0]).Text);

                box.TextBoxText = "";
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void ARowsMenuClosesWithNoChangeAndTheRowUnselected()
        {
            using (Form1 form = Start())
            {
                MyListItem row = Translate(form, "Where is the library?");
                TouchListBox list = Field<TouchListBox>(form, "touchListBox1");
                string[] options = null;
                Answer<languages>(dialog =>
                {
                    TouchListBox menu = Field<TouchListBox>(dialog, "langList");
                    options = menu.Items.Select(item => ((TouchListDefaultItem)item).Text).ToArray();
                    ClickItem(menu, 4);
                });
                ClickItem(list, 0);
                Assert.Equal(new[] { "Listen translation", "Copy translation", "Send via SMS", "Translate to >", "Close" }, options);
                Assert.Single(list.Items);
                Assert.False(row.Selected);
            }
        }

        [Fact]
        public void ListenFetchesTheSpeechAndPlaysIt()
        {
            using (Form1 form = Start())
            {
                Translate(form, "Where is the library?");
                File.Delete("\\Windows\\out.mp3");
                Answer<languages>(dialog => ClickItem(Field<TouchListBox>(dialog, "langList"), 0));
                ClickItem(Field<TouchListBox>(form, "touchListBox1"), 0);
                Assert.Equal("RIFF", new string(File.ReadAllText("\\Windows\\out.mp3").Take(4).ToArray()));

                // With the network down the error is told, and the last speech isn't played again.
                IWebProxy services = WebRequest.DefaultWebProxy;
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                closed.Stop();
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)closed.LocalEndpoint).Port);
                Func<bool> told = null;
                try
                {
                    Answer<languages>(dialog =>
                    {
                        told = CloseMessage();
                        ClickItem(Field<TouchListBox>(dialog, "langList"), 0);
                    });
                    ClickItem(Field<TouchListBox>(form, "touchListBox1"), 0);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = services;
                }
                Assert.True(told());
                Assert.False(File.Exists("\\Windows\\out.mp3"));
            }
        }

        [Fact]
        public void ListeningIsNotSupportedWithoutAVoiceOrOver100Characters()
        {
            using (Form1 form = Start())
            {
                form.fromLanCode = "ru";
                form.toLanCode = "uk";
                Translate(form, "Где библиотека?");
                form.fromLanCode = "en";
                form.toLanCode = "es";
                Translate(form, string.Join(" ", Enumerable.Repeat("Where is the library?", 6)));
                TouchListBox list = Field<TouchListBox>(form, "touchListBox1");
                foreach (int row in new[] { 0, 1 })
                {
                    string listen = null;
                    bool stillOpen = false;
                    Answer<languages>(dialog =>
                    {
                        TouchListBox menu = Field<TouchListBox>(dialog, "langList");
                        listen = ((TouchListDefaultItem)menu.Items[0]).Text;
                        ClickItem(menu, 0);
                        stillOpen = dialog.Visible && !dialog.play;
                        ClickItem(menu, 4);
                    });
                    ClickItem(list, row);
                    Assert.Equal("Listening not supported", listen);
                    Assert.True(stillOpen);
                }
            }
        }

        [Fact]
        public void CopyPutsTheTranslationOnTheClipboard()
        {
            using (Form1 form = Start())
            {
                MyListItem row = Translate(form, "Where is the library?");
                Func<bool> told = null;
                Answer<languages>(dialog =>
                {
                    ClickItem(Field<TouchListBox>(dialog, "langList"), 1);
                    told = CloseMessage();
                });
                ClickItem(Field<TouchListBox>(form, "touchListBox1"), 0);
                Assert.True(told());
                Assert.Equal(row.SubText, Clipboard.GetText());
            }
        }

        [Fact]
        public void SendViaSmsComposesTheTranslation()
        {
            using (Form1 form = Start())
            {
                MyListItem row = Translate(form, "Where is the library?");
                TextWriter standardOutput = Console.Out;
                StringWriter output = new StringWriter();
                Console.SetOut(output);
                try
                {
                    Answer<languages>(dialog => ClickItem(Field<TouchListBox>(dialog, "langList"), 2));
                    ClickItem(Field<TouchListBox>(form, "touchListBox1"), 0);
                }
                finally
                {
                    Console.SetOut(standardOutput);
                }
                Assert.Contains("SMS: " + row.SubText, output.ToString());
            }
        }

        [Fact]
        public void TranslateToTranslatesTheTranslation()
        {
            using (Form1 form = Start())
            {
                MyListItem row = Translate(form, "Where is the library & the museum?");
                int languagesListed = 0;
                Answer<languages>(dialog =>
                {
                    TouchListBox menu = Field<TouchListBox>(dialog, "langList");
                    ClickItem(menu, 3);
                    languagesListed = menu.Items.Count;
                    ClickItem(menu, 1);
                });
                TouchListBox list = Field<TouchListBox>(form, "touchListBox1");
                ClickItem(list, 0);
                Assert.Equal(53, languagesListed);
                Assert.Equal(2, list.Items.Count);
                MyListItem top = (MyListItem)list.Items[0];
                Assert.Equal("Phrase (ES):" + row.SubText, top.Text);
                Assert.Equal("Translation (FR):", top.TText);
                Assert.Contains("bibliothèque & le musée", top.SubText);
                Assert.Equal("fr", top.Tag);
                Assert.False(row.Selected);

                // Into German, which the service lacks: its error is shown, the list stays.
                Func<bool> told = null;
                Answer<languages>(dialog =>
                {
                    TouchListBox menu = Field<TouchListBox>(dialog, "langList");
                    ClickItem(menu, 3);
                    told = CloseMessage();
                    ClickItem(menu, 20);
                });
                ClickItem(list, 0);
                Assert.True(told());
                Assert.Equal(2, list.Items.Count);
            }
        }

        [Fact]
        public void FocusOpensTheKeyboardAndCloseKeyboardClosesIt()
        {
            using (Form1 form = Start())
            {
                InputPanel keyboard = Field<InputPanel>(form, "inputPanel1");
                Field<TouchTextBox>(form, "touchTextBox1").Controls.OfType<TextBox>().Single().Focus();
                Application.DoEvents();
                Assert.True(keyboard.Enabled);
                Field<MenuItem>(form, "menuItem1").PerformClick();
                Assert.False(keyboard.Enabled);
            }
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            Thread program = new Thread(() =>
            {
                System.Windows.Forms.Timer exit = new System.Windows.Forms.Timer { Interval = 100 };
                exit.Tick += (sender, e) =>
                {
                    exit.Dispose();
                    Field<MenuItem>(Application.OpenForms.OfType<Form1>().Single(), "menuItem2").PerformClick();
                };
                exit.Start();
                typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            });
            program.Start();
            Assert.True(program.Join(30000));
        }

        [Fact]
        public void WrapPacksWordsIntoLinesShorterThanMaxLength()
        {
            MyListItem item = new MyListItem(new TouchListBox());
            Assert.Equal(new ArrayList { " aa bbb", "cccc" }, item.Wrap("aa bbb cccc", 10));
            Assert.Equal(new ArrayList { " aa <b cc dd> ee" }, item.Wrap("aa <b cc dd> ee", 10));
            Assert.Equal(new ArrayList { " aa bbb" }, item.Wrap("aa   bbb", 10));
        }
    }
}
