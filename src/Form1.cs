/*
 * Translates typed text through web requests and shows each result as an item in a touch list on a
 * Windows Mobile form. The Translate button copies the text and language codes into shared fields
 * and starts a worker thread on getText. That thread reads the JSON reply and pulls the
 * translation out of it, then makes a second request for a romanization and strips accents from
 * it. ShowTranslation then marshals the new item back onto the UI thread. Tapping an item opens a
 * languages dialog that can re-translate the item synchronously through openConnection and
 * SetConvText, compose an SMS, play speech or copy the text. In instant mode, every text change
 * starts its own worker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Web;
using mirabyte.Mobile.TouchControls2;
using Microsoft.WindowsCE.Forms;
using System.Runtime.InteropServices;
using Microsoft.WindowsMobile.PocketOutlook;

namespace GooTranslate2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Native sound call. The item-click handler uses it to play the downloaded speech file,
        /// passing flags 0.
        /// </summary>
        [DllImport("aygshell.dll", SetLastError = true)]
        static extern IntPtr SndPlaySync(string Path, UInt32 Flags);

        /// <summary>
        /// Matches ShowTranslation's signature, so that method can re-invoke itself on the UI
        /// thread.
        /// </summary>
        private delegate void ShowTranslationCallBack(string convText, string roman);

        /// <summary>
        /// The latest worker thread running getText. Each Translate click or instant-mode text
        /// change replaces it, and Cancel Request aborts whichever thread is stored here.
        /// </summary>
        public Thread t;

        /// <summary>
        /// Main language pair. Form1_Load sets it to en and es, the swap button exchanges the two
        /// codes, and the language dialogs overwrite them.
        /// </summary>
        public string fromLanCode = string.Empty;
        public string toLanCode = string.Empty;
        /// <summary>
        /// Pair used when an existing translation is translated again. translation_OnItemClick sets
        /// it, and it is cleared after every display, after a failed request and on each Translate
        /// click.
        /// </summary>
        public string fromSubLanCode = string.Empty;
        public string toSubLanCode = string.Empty;
        /// <summary>
        /// Tells getText which pair to put in its URLs. Only the Translate click sets it, always to
        /// false; openConnection takes its own parameter of the same name.
        /// </summary>
        public bool useSub = false;

        /// <summary>
        /// Instant translation mode, toggled by the checkbox. When it is set, getText shows no wait
        /// cursor, ShowTranslation clears the list first, and text changes start requests.
        /// </summary>
        public bool useOne = false;

        /// <summary>
        /// Phrase being translated. The UI thread and the worker both read it; getText compares it
        /// to detect stale results, and the list item's Phrase line displays it.
        /// </summary>
        public string text2beConverted= string.Empty;
        public Form1()
        {
            InitializeComponent();
            // This handler is attached here rather than in InitializeComponent, together with the
            // delete icon that the text box shows as its extra button.
            this.touchTextBox1.ExtraButton1Clicked += new EventHandler(this.touchTextBox1_ExtraButton1Clicked);
            this.touchTextBox1.ExtraButton1 = AlphaImage.FromByteArray(GooTranslate2.Properties.Resources.del);
        }

        private void touchTextBox1_ExtraButton1Clicked(object sender, EventArgs e)
        {
            // Empties the input box when its extra button is tapped.
            this.touchTextBox1.TextBoxText = "";
        }

        private void touchPictureButton4_Click(object sender, EventArgs e)
        {
            // Swaps the visible language names, and then swapCultures swaps the codes, so names
            // and codes stay paired; for example English/en to Spanish/es becomes Spanish/es to
            // English/en.
            string str = this.touchPictureButton2.Text;
            this.touchPictureButton2.Text = this.touchPictureButton3.Text;
            this.touchPictureButton3.Text = str;

            this.swapCultures();

        }
        private void swapCultures()
        {
            // Swaps only the main pair; the sub-language codes are not touched.
            string temp = this.fromLanCode;
            this.fromLanCode = this.toLanCode;
            this.toLanCode = temp;
        }
        private void touchPictureButton2_Click(object sender, EventArgs e)
        {
            // Hides the on-screen keyboard before the modal dialog opens.
            this.inputPanel1.Enabled = false;
            // The dialog is seeded with the current name and code. ShowDialog blocks until it
            // closes, and the name and code it then holds are copied back, even if they did not
            // change.
            languages languages = new languages(this.touchPictureButton2.Text, this.fromLanCode);
            languages.ShowDialog();
            this.touchPictureButton2.Text = languages.langFullName;
            this.fromLanCode = languages.langFullCode;
        }

        private void touchPictureButton3_Click(object sender, EventArgs e)
        {
            // Same flow as the source button, applied to the target language.
            this.inputPanel1.Enabled = false;
            languages languages = new languages(this.touchPictureButton3.Text, this.toLanCode);
            languages.ShowDialog();
            this.touchPictureButton3.Text = languages.langFullName;
            this.toLanCode = languages.langFullCode;
        }

        private void touchPictureButton1_Click(object sender, EventArgs e)
        {
            // This check comes before the branch, so it also applies while the button reads Cancel
            // Request.
            if (this.touchTextBox1.TextBoxText.Length < 1) return;
            
            // The button text doubles as its state: Translate starts a request and Cancel Request
            // stops the running one.
            if (((TouchPictureButton)sender).Text == "Translate")
            {
                this.inputPanel1.Enabled = false;

                // Clears any leftover sub codes so that ShowTranslation labels the item with the
                // main pair.
                this.fromSubLanCode = string.Empty;
                this.toSubLanCode = string.Empty;

                // Snapshot read by the worker. getText later compares it again to drop results for
                // text that has since changed.
                this.text2beConverted = this.touchTextBox1.TextBoxText;

                this.useSub = false;


                // The request runs off the UI thread so the form keeps responding. ShowTranslation
                // or the error handler sets the button back to Translate.
                t = new Thread(this.getText);
                t.Start();

                

                this.touchPictureButton1.Text = "Cancel Request";
                // Enables the Close Keyboard menu item.
                this.menuItem1.Enabled = true;
            }
            else if (((TouchPictureButton)sender).Text == "Cancel Request")
            {
                // Abort raises ThreadAbortException inside getText, whose finally then aborts the
                // HTTP request. The cursor and button text are reset here because the worker's own
                // reset code is skipped.
                t.Abort();
                Cursor.Current = Cursors.Default;
                this.touchPictureButton1.Text = "Translate";
            }
        }

        /// <summary>
        /// Worker body: GET the translation, decode it, extract translatedText, fetch the
        /// romanization, and then display the result only if the phrase is unchanged. Failures of
        /// either request, or a reply with no translation, go to the WebException handler.
        /// </summary>
        private void getText()
        {
            // In instant mode no wait cursor is shown, which avoids a flash on every keystroke.
            if (!useOne) Cursor.Current = Cursors.WaitCursor;
            // Local copy of the phrase at start, compared against the shared field before anything
            // is displayed.
            string text = this.text2beConverted;
            StringBuilder stringBuilder = new StringBuilder();
            byte[] buffer = new byte[8192];

            HttpWebRequest httpWebRequest;
            // The q parameter is the URL-encoded phrase and langpair is "from|to", for example
            // "en|es". The codes themselves are not encoded.
            if (!useSub)
                httpWebRequest = (HttpWebRequest)WebRequest.Create("http://ajax.googleapis.com/ajax/services/language/translate?v=1.0&q=" + HttpUtility.UrlEncode(this.text2beConverted) + "&langpair=" + this.fromLanCode + "|" + this.toLanCode);
            else
                httpWebRequest = (HttpWebRequest)WebRequest.Create("http://ajax.googleapis.com/ajax/services/language/translate?v=1.0&q=" + HttpUtility.UrlEncode(this.text2beConverted) + "&langpair=" + this.fromSubLanCode + "|" + this.toSubLanCode);

            try
            {
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();
                int length;
                do
                {
                    // Read returns 0 at end of stream, which ends the loop. Each chunk of up to
                    // 8192 bytes is decoded as UTF-8 on its own.
                    length = responseStream.Read(buffer, 0, buffer.Length);
                    if (length != 0)
                    {
                        stringBuilder.Append(Encoding.UTF8.GetString(buffer, 0, length));
                    }
                }
                while (length > 0);
                httpWebResponse.Close();
                responseStream.Close();
                // getTranslatedText throws a WebException when no translation is found, so a
                // malformed reply ends in the message box below.
                string conv_text = this.getTranslatedText(stringBuilder.ToString());
                string roman = string.Empty;
                // The romanization request reuses the phrase and the same pair as hl and tl, with
                // the source set to auto. getRoman does not catch network errors, so a failure
                // here also shows no translation.
                if (!useSub) roman = this.getRoman("http://translate.google.com/translate_a/t?client=t&text=" + HttpUtility.UrlEncode(text) + "&hl=" + this.fromLanCode + "&sl=auto&tl=" + this.toLanCode);
                else roman = this.getRoman("http://translate.google.com/translate_a/t?client=t&text=" + HttpUtility.UrlEncode(text) + "&hl=" + this.fromSubLanCode + "&sl=auto&tl=" + this.toSubLanCode);


                // With instant translation, the translation of an older edit is dropped.
                if (text == this.text2beConverted) this.ShowTranslation(conv_text, roman);
            }
            catch (WebException e)
            {
                // A request whose thread is aborted shows no message.
                if (e.InnerException is ThreadAbortException) return;
                // The catch runs on the worker thread, so the button reset and the message box are
                // marshalled through Invoke.
                base.Invoke(new MethodInvoker(delegate
                {
                    this.touchPictureButton1.Text = "Translate";
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(e.Message);
                }));
            }
            finally
            {
                // A request whose thread is aborted gives back its connection here.
                httpWebRequest.Abort();
            }
        }

        //Invoke
        private void ShowTranslation(string convText, string roman)
        {
            // When called from the worker, this re-enters itself through Invoke, and the worker
            // waits until the UI thread has built and inserted the item.
            if (base.InvokeRequired)
            {
                ShowTranslationCallBack method = new ShowTranslationCallBack(this.ShowTranslation);
                base.Invoke(method, new object[] { convText, roman });
            }
            else
            {
                // Every list change in this file is bracketed by PrepareAnimation and UpdateList.
                this.touchListBox1.PrepareAnimation();
                // Instant mode keeps only the newest result in the list.
                if (useOne) this.touchListBox1.Items.Clear();

                MyListItem myListItem = new MyListItem(this.touchListBox1);

                // The label uses the sub pair for a re-translation and the main pair otherwise,
                // for example "Phrase (EN):hello".
                if (toSubLanCode == string.Empty) myListItem.Text = "Phrase (" + this.fromLanCode.ToUpper() + "):" + text2beConverted;
                else myListItem.Text = "Phrase (" + this.fromSubLanCode.ToUpper() + "):" + text2beConverted;
                
                myListItem.ShowSubText = true;
                myListItem.SubText = convText.Replace("\\u0026#39;", "'");
                myListItem.Roman = roman;
                myListItem.TextFontColor = Color.Gray;
                myListItem.SubTextFontColor = Color.Black;
                // The Tag holds the translation's language code. The click handler uses it as the
                // source for a re-translation and as tl for speech.
                if (toSubLanCode == string.Empty) myListItem.Tag = this.toLanCode;
                else myListItem.Tag = this.toSubLanCode;
                myListItem.OnItemClick += new TouchListItem.ItemClick(this.translation_OnItemClick);


                Graphics g = this.CreateGraphics();
                Font font = new Font("Calibri", 9, FontStyle.Bold);
                // Height estimate for the item: the text is measured on one line in Calibri 9
                // bold. If it is wider than the screen, the height is multiplied by the width
                // ratio and 2 is added. For example, width 960 on a 480-wide screen gives ratio 2,
                // so height 20 becomes 42.
                SizeF myText1Dimensions = g.MeasureString(myListItem.Text, font);
                if (myText1Dimensions.Width > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    float remainder = myText1Dimensions.Width / Screen.PrimaryScreen.WorkingArea.Width;
                    myText1Dimensions.Height = myText1Dimensions.Height * remainder + 2;
                }
                myListItem.Ht1 = myText1Dimensions.Height;

                Graphics g2 = this.CreateGraphics();
                string translation="";
                if (toSubLanCode == string.Empty) translation = "Translation (" + this.toLanCode.ToUpper() + "):";
                else translation = "Translation (" + this.toSubLanCode.ToUpper() + "):";
                myListItem.TText = translation;
                SizeF myText2Dimensions = g2.MeasureString(translation + myListItem.SubText, font);
                if (myText2Dimensions.Width > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    float remainder = myText2Dimensions.Width / Screen.PrimaryScreen.WorkingArea.Width;
                    myText2Dimensions.Height = myText2Dimensions.Height * remainder + 2;
                }
                myListItem.Ht2 = myText2Dimensions.Height;

                // The romanization line is measured and counted only when one was returned.
                if (roman != "")
                {
                    Graphics g3 = this.CreateGraphics();
                    string romanization = "Romanization (beta) : " + myListItem.Roman;
                    SizeF myText3Dimensions = g3.MeasureString(romanization, font);
                    if (myText3Dimensions.Width > Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        float remainder = myText3Dimensions.Width / Screen.PrimaryScreen.WorkingArea.Width;
                        myText3Dimensions.Height = myText3Dimensions.Height * remainder + 2;
                    }
                    myListItem.Ht3 = myText3Dimensions.Height;
                    g3.Dispose();
                    // The item height is the sum of the line heights, each truncated to int, plus
                    // 10 pixels of padding added below.
                    myListItem.Height = (int)myText1Dimensions.Height + (int)myText2Dimensions.Height + (int)myText3Dimensions.Height;

                }
                else myListItem.Height = (int)myText1Dimensions.Height + (int)myText2Dimensions.Height; 
                myListItem.Height +=10;
                g.Dispose();
                g2.Dispose();
                font.Dispose();

                // When the phrase has been blanked in instant mode, a late result clears the list
                // instead of adding an item.
                if (text2beConverted != "") this.touchListBox1.Items.Insert(0, myListItem);
                else this.touchListBox1.Items.Clear();
                this.touchListBox1.UpdateList();

                // Resets the sub pair so the next request falls back to the main pair, and ends
                // the request cycle by restoring the button and cursor.
                this.fromSubLanCode = string.Empty;
                this.toSubLanCode = string.Empty;
                this.touchPictureButton1.Text = "Translate";
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Synchronous twin of getText, run on the UI thread for re-translating a list item. It
        /// overwrites the shared phrase with the given text, so the new item's Phrase line shows
        /// that text rather than the box content.
        /// </summary>
        private void openConnection(string text, bool useSub)
        {
            // The wait cursor is reset by the click handler after this returns.
            Cursor.Current = Cursors.WaitCursor;
            
            this.text2beConverted = text;
            HttpWebRequest httpWebRequest;
            StringBuilder stringBuilder = new StringBuilder();
            byte[] buffer = new byte[8192];

            if (!useSub)
            httpWebRequest = (HttpWebRequest)WebRequest.Create("http://ajax.googleapis.com/ajax/services/language/translate?v=1.0&q=" + HttpUtility.UrlEncode(this.text2beConverted) + "&langpair=" + this.fromLanCode + "|" + this.toLanCode);
            else
            httpWebRequest = (HttpWebRequest)WebRequest.Create("http://ajax.googleapis.com/ajax/services/language/translate?v=1.0&q=" + HttpUtility.UrlEncode(this.text2beConverted) + "&langpair=" + this.fromSubLanCode + "|" + this.toSubLanCode);

            try
            {
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();
                int length;
                do
                {
                    length = responseStream.Read(buffer, 0, buffer.Length);
                    if (length != 0)
                    {
                        stringBuilder.Append(Encoding.UTF8.GetString(buffer, 0, length));
                    }
                }
                while (length > 0);
                httpWebResponse.Close();
                responseStream.Close();
                string conv_text = this.getTranslatedText(stringBuilder.ToString());
                string roman = string.Empty;
            
                if (!useSub) roman = this.getRoman("http://translate.google.com/translate_a/t?client=t&text=" + HttpUtility.UrlEncode(text) + "&hl=" + this.fromLanCode + "&sl=auto&tl=" + this.toLanCode);
                else roman = this.getRoman("http://translate.google.com/translate_a/t?client=t&text=" + HttpUtility.UrlEncode(text) + "&hl=" + this.fromSubLanCode + "&sl=auto&tl=" + this.toSubLanCode);
            
                // Already on the UI thread, so the item is built directly without Invoke.
                this.SetConvText(conv_text, roman);
            }
            catch (WebException e)
            {
                // SetConvText, which normally clears the sub pair, did not run, so the pair is
                // cleared here.
                this.fromSubLanCode = string.Empty;
                this.toSubLanCode = string.Empty;
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Returns a romanization with accents removed, or an empty string when the reply has none.
        /// Network errors are not caught here and reach the caller.
        /// </summary>
        private string getRoman(string url)
        {
            StringBuilder stringBuilder = new StringBuilder();
            byte[] buffer = new byte[8192];


            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            // Sends browser-like headers with the request.
            httpWebRequest.ContentType = "text/html";
            httpWebRequest.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 6.1; en-US; rv:1.9.2.3) Gecko/20100401 Firefox/3.6.3";
            httpWebRequest.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";

            try
            {
                using (var webResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                    stringBuilder.Append(new StreamReader(webResponse.GetResponseStream()).ReadToEnd());
            }
            finally
            {
                // A request whose thread is aborted gives back its connection here.
                httpWebRequest.Abort();
            }

            string temp = string.Empty;
            try
            {
                // Finds "translit": and captures lazily up to the next closing brace. Without
                // Singleline, the value must sit on one line.
                MatchCollection matchCol = Regex.Matches(stringBuilder.ToString(), "\"translit\":\\s*(.*?)}",
                        RegexOptions.Multiline | RegexOptions.IgnoreCase);

                // The quotes are stripped; for example, "namaste" becomes namaste. No match, or a
                // captured value shorter than two characters, throws ArgumentOutOfRangeException,
                // which yields an empty string.
                temp = matchCol[0].Groups[1].Value.Trim();
                temp = temp.Remove(0, 1);
                temp = temp.Remove(temp.Length - 1, 1);

                
 
            }
            catch (ArgumentOutOfRangeException)
            {
                temp = "";
            }

            
            /* http://unicode.org/cldr/utility/list-unicodeset.jsp?a=%5B%CC%B1-%CC%B1%5D&ucd=true&g150=g150&g=Diacritic&g2=g2&i=
            Ȧ,ȧ,
            Ạ,ạ
            Ặ,ặ
            Ậ,ậ,
            Ǡ,ǡ
            Ḃ,ḃ
            Ḅ,ḅ
            Ċ,ċ
            Ḋ,ḋ
            Ḍ,ḍ
            Ė,ė
            Ẹ,ẹ
            Ḟ,ḟ,
            Ġ,ġ,
            Ḣ,ḣ,
            Ḥ,ḥ
            I,i,
            İ,i
            I,ı,
            Ị,ị
            Ḳ,ḳ,
            Ḷ,ḷ
            Ṁ,ṁ
            Ṃ,ṃ
            Ṅ,ṅ
            Ṇ,ṇ
            Ȯ,ȯ
            Ọ,ọ
            Ợ,ợ,
            Ṗ,ṗ
            Ṙ,ṙ
            Ṛ,ṛ
            Ṡ,ṡ
            Ṣ,ṣ
            ẛ,
            Ṫ,ṫ
            Ṭ,ṭ
            Ụ,ụ
            Ự,ự,
            Ṿ,ṿ,
            Ẇ,ẇ,
            Ẉ,ẉ,
            Ẋ,ẋ,
            Ẏ,ẏ,
            Ỵ,ỵ,
            Ż,ż,
            Ẓ,ẓ
             */
            string accented = " Ȧ,ȧ,  Ạ,ạ , Ặ,ặ , Ậ,ậ,  Ǡ,ǡ , Ḃ,ḃ , Ḅ,ḅ , Ċ,ċ , Ḋ,ḋ , Ḍ,ḍ , Ė,ė , Ẹ,ẹ , Ḟ,ḟ,  Ġ,ġ,  Ḣ,ḣ,  Ḥ,ḥ, I,i,  İ,i , I,ı,  Ị,ị , Ḳ,ḳ,  Ḷ,ḷ , Ṁ,ṁ , Ṃ,ṃ , Ṅ,ṅ , Ṇ,ṇ , Ȯ,ȯ , Ọ,ọ , Ợ,ợ,  Ṗ,ṗ , Ṙ,ṙ , Ṛ,ṛ , Ṡ,ṡ , Ṣ,ṣ , ẛ,  Ṫ,ṫ , Ṭ,ṭ , Ụ,ụ , Ự,ự,  Ṿ,ṿ,  Ẇ,ẇ,  Ẉ,ẉ,  Ẋ,ẋ,  Ẏ,ẏ,  Ỵ,ỵ,  Ż,ż,  Ẓ,ẓ";
            // After the spaces are removed, each character of accented maps to the character at
            // the same index in plain; for example, index 0, Ȧ, becomes A. IndexOf takes the first
            // occurrence.
            string plain = " A,a,  A,a , A,a , A,a,  A,a , B,b , B,b , C,c , D,d , D,d , E,e , E,e , F,f,  G,g,  H,h,  H,h, I,i,  I,i , I,i,  I,i , K,k,  L,l , M,m , M,m , N,n , N,n , O,o , O,o , O,o,  P,p , R,r , R,r , S,s , S,s , i,  T,t , T,t , U,u , U,u,  V,v,  W,w,  W,w,  X,x,  Y,y,  Y,y,  Z,z,  Z,z";
            
            accented = accented.Replace(" ", "");
            plain = plain.Replace(" ", "");
            int found = -1;

            // foreach walks the string as it was at the start. Each Replace changes every
            // occurrence at once, so a repeated letter is already plain when it comes round again.
            foreach (char c in temp)
            {
                if (c.ToString() != " ")
                {
                    if (accented.Contains(c))
                    {
                        found = accented.IndexOf(c);
                        temp = temp.Replace(c, plain[found]);
                        
                    }
                }
                
            }
            // These are letters followed by a separate combining mark, so they are replaced as
            // whole strings after the single-character pass.
            if (temp.Contains("i̱"))
            {
                temp = temp.Replace("i̱", "i");
            }
            if (temp.Contains("I̱"))
            {
                temp = temp.Replace("I̱", "I");
            }
            if (temp.Contains("o̱"))
            {
                temp = temp.Replace("o̱", "o");
            }
            if (temp.Contains("í̱"))
            {
                temp = temp.Replace("í̱", "i");
            }
            if (temp.Contains("f̱"))
            {
                temp = temp.Replace("f̱", "f");
            }
            if (temp.Contains("ó̱"))
            {
                temp = temp.Replace("ó̱", "o");
            }
            if (temp.Contains("ṅ"))
            {
                temp = temp.Replace("ṅ", "n");
            }
            if (temp.Contains("r̥"))
            {
                temp = temp.Replace("r̥", "r");
            }

            // An empty result makes the caller omit the romanization line.
            return temp;
        }

        //Main thread
        private void SetConvText(string convText, string roman)
        {
            // Re-translation counterpart of ShowTranslation. It never clears the list, always
            // inserts, leaves the button and cursor alone, and measures with Arial 8 bold.
            this.touchListBox1.PrepareAnimation();

            MyListItem myListItem = new MyListItem(this.touchListBox1);

            if (toSubLanCode == string.Empty) myListItem.Text = "Phrase (" + this.fromLanCode.ToUpper() + "):" + text2beConverted;
            else myListItem.Text = "Phrase (" + this.fromSubLanCode.ToUpper() + "):" + text2beConverted;
            
            myListItem.ShowSubText = true;
            myListItem.SubText = convText.Replace("\\u0026#39;", "'");
            myListItem.Roman = roman;
            myListItem.TextFontColor = Color.Gray;
            myListItem.SubTextFontColor = Color.Black;
            if (toSubLanCode == string.Empty) myListItem.Tag = this.toLanCode;
            else myListItem.Tag = this.toSubLanCode;
            myListItem.OnItemClick += new TouchListItem.ItemClick(this.translation_OnItemClick);


            Graphics g = this.CreateGraphics();
            Font font = new Font("Arial", 8, FontStyle.Bold);
            SizeF myText1Dimensions = g.MeasureString(myListItem.Text, font);
            if (myText1Dimensions.Width > Screen.PrimaryScreen.WorkingArea.Width)
            {
                float remainder = myText1Dimensions.Width / Screen.PrimaryScreen.WorkingArea.Width;
                // Unlike ShowTranslation, 2 is added to the ratio before multiplying. For example,
                // width 960 on a 480-wide screen gives 20 × (2 + 2) = 80.
                myText1Dimensions.Height = myText1Dimensions.Height * (remainder + 2);
            }
            myListItem.Ht1 = myText1Dimensions.Height;

            Graphics g2 = this.CreateGraphics();
            string translation="";
            if (toSubLanCode == string.Empty) translation = "Translation (" + this.toLanCode.ToUpper() + "):";
            else translation = "Translation (" + this.toSubLanCode.ToUpper() + "):";
            myListItem.TText = translation;
            SizeF myText2Dimensions = g2.MeasureString(translation + myListItem.SubText, font);
            if (myText2Dimensions.Width > Screen.PrimaryScreen.WorkingArea.Width)
            {
                float remainder = myText2Dimensions.Width / Screen.PrimaryScreen.WorkingArea.Width;
                myText2Dimensions.Height = myText2Dimensions.Height * (remainder + 2);
            }
            myListItem.Ht2 = myText2Dimensions.Height;

            if (roman != "")
            {
                Graphics g3 = this.CreateGraphics();
                string romanization = "Romanization (beta) : " + myListItem.Roman;
                SizeF myText3Dimensions = g3.MeasureString(romanization, font);
                if (myText3Dimensions.Width > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    float remainder = myText3Dimensions.Width / Screen.PrimaryScreen.WorkingArea.Width;
                    myText3Dimensions.Height = myText3Dimensions.Height * (remainder + 2);
                }
                myListItem.Ht3 = myText3Dimensions.Height;
                g3.Dispose();
                myListItem.Height = (int)myText1Dimensions.Height + (int)myText2Dimensions.Height + (int)myText3Dimensions.Height;

            }
            else myListItem.Height = (int)myText1Dimensions.Height + (int)myText2Dimensions.Height; 
            myListItem.Height +=10;
            g.Dispose();
            g2.Dispose();
            font.Dispose();
            
            // Index 0 places the newest item at the top.
            this.touchListBox1.Items.Insert(0, myListItem);
            this.touchListBox1.UpdateList();

            // Clears the sub pair once it has been used for this item.
            this.fromSubLanCode = string.Empty;
            this.toSubLanCode = string.Empty;
        }

        private void translation_OnItemClick(object sender, ItemEventArgs e)
        {
            // Opens the action dialog for the tapped item. The third argument is true when the
            // translation has 101 or more characters.
            this.inputPanel1.Enabled = false;
            languages languages;
            if (((MyListItem)sender).SubText.Length < 101)
                {
                    languages = new languages(false, ((MyListItem)sender).Tag.ToString(), false);
                }
            else
                {
                    languages = new languages(false, ((MyListItem)sender).Tag.ToString(), true);
                }
            
            languages.ShowDialog();
            // If no action flag is set and sub-language processing is not refused, the item's
            // translation is translated again from its Tag language into the chosen one. For
            // example, Tag es with a choice of fr gives Phrase (ES) and Translation (FR).
            if (!languages.closed && !languages.sms && !languages.play && !languages.copy)
            {
                if (!languages.dontProcessSubLang)
                {
                    this.toSubLanCode = languages.langFullCode;
                    this.fromSubLanCode = ((MyListItem)sender).Tag.ToString();
                    this.openConnection(((MyListItem)sender).SubText, true);
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                if (languages.sms)
                {
                    // Opens the messaging compose form with the translation as the body.
                    Microsoft.WindowsMobile.PocketOutlook.SmsMessage sms = new Microsoft.WindowsMobile.PocketOutlook.SmsMessage();
                    sms.Body = ((MyListItem)sender).SubText;
                    Microsoft.WindowsMobile.PocketOutlook.MessagingApplication.DisplayComposeForm(sms);
                }
                else if (languages.play)
                {
                    string translation = ((MyListItem)sender).SubText;
                    // The speech file always goes to this one path and replaces the previous file.
                    string path = "\\Windows\\out.mp3";
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        this.DownloadFileBinary(path, "http://translate.google.com/translate_tts?q=" + HttpUtility.UrlEncode(translation) + "&tl=" + ((MyListItem)sender).Tag.ToString());
                    }
                    catch (WebException exception)
                    {
                        // Deleting on failure also removes any older file, so the File.Exists
                        // check below skips playback.
                        File.Delete(path);
                        MessageBox.Show(exception.Message);
                    }
                    Cursor.Current = Cursors.Default;
                    if (File.Exists(path))
                    {
                        SndPlaySync(path, 0);
                    }
                }
                else if (languages.copy)
                {
                    string translation = ((MyListItem)sender).SubText;
                    // Places the translation on the clipboard.
                    Clipboard.SetDataObject(translation);
                    MessageBox.Show("Text Copied");
                }

                
            }
            // Deselects the tapped item after the action is handled.
            this.touchListBox1.Items[((MyListItem)sender).Index].Selected = false;
        }

        /// <summary>
        /// Keeps letters and digits, including non-ASCII letters, and writes every other character
        /// as % followed by at least two hex digits of its code; for example, "a b!" becomes
        /// "a%20b%21".
        /// </summary>
        public string MyUrlEncode(string str)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (char c in str)
            {
                if (char.IsLetterOrDigit(c))
                    stringBuilder.Append(c);
                else
                    stringBuilder.AppendFormat("%{0:X02}", (int)c);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Streams the reply into localFile, which is created or overwritten. If GetResponse
        /// throws, no file has been opened yet.
        /// </summary>
        public void DownloadFileBinary(string localFile, string downloadUrl)
        {
            // We open the connection to the webpage
            HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(downloadUrl);
            httpReq.Method = "GET";
            httpReq.ContentType = "audio/mpeg";

            httpReq.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 6.1; en-US; rv:1.9.2.3) Gecko/20100401 Firefox/3.6.3";
            httpReq.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            //This is the response we get back from the web page, which we will save to a file
            HttpWebResponse httpResp = (HttpWebResponse)httpReq.GetResponse();

            //We need to have the connection to the Read From the webpage we are downloading
            Stream httpRespStream = httpResp.GetResponseStream();
            // We need an output stream to write to
            FileStream fileStream = new FileStream(localFile, FileMode.Create);

            byte[] buffer = new byte[4096];
            //Write the Download
            try
            {
                // Copies in 4096-byte chunks until Read returns 0; the finally block closes both
                // streams even if a write fails.
                int bytesRead = httpRespStream.Read(buffer, 0, buffer.Length);
                while (bytesRead > 0)
                {
                    fileStream.Write(buffer, 0, bytesRead);
                    bytesRead = httpRespStream.Read(buffer, 0, buffer.Length);
                }
            }
            finally
            {
                fileStream.Close();
                httpRespStream.Close();
            }
        }

        /// <summary>
        /// Singleline lets the captured value span lines, and only the first match is used. For
        /// example, "translatedText":"hola"} gives hola once the quotes are stripped.
        /// </summary>
        private string getTranslatedText(string answer)
        {
            MatchCollection matchCol = Regex.Matches(answer, "\"translatedText\":\\s*(.*?)}",
                        RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // Throwing a WebException routes this case into the callers' existing error handlers.
            if (matchCol.Count == 0) throw new WebException("The answer holds no translation");

            string temp = matchCol[0].Groups[1].Value.Trim();
            temp = temp.Remove(0, 1);
            temp = temp.Remove(temp.Length - 1, 1);
            return temp;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The default pair matches the English and Spanish texts that the designer gives the
            // two language buttons.
            this.fromLanCode = "en";
            this.toLanCode = "es";
            // The images are assigned crosswise, with checkNew as the unchecked image;
            // touchCheckBox1_Click inverts Checked the same way.
            this.touchCheckBox1.ImageUnchecked = AlphaImage.FromByteArray(GooTranslate2.Properties.Resources.checkNew);
            this.touchCheckBox1.ImageChecked = AlphaImage.FromByteArray(GooTranslate2.Properties.Resources.uncheckNew);
            if (useOne)
            {
                this.text2beConverted = "ANEDUCATION!21@";
                this.getText();
                this.touchTextBox1.TextBoxText = "";
                this.touchListBox1.PrepareAnimation();
                this.touchListBox1.Items.Clear();
                this.touchListBox1.UpdateList();
            }
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            // Exits the application.
            Application.Exit();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Close Keyboard hides the input panel.
            this.inputPanel1.Enabled = false;
        }

        private void touchTextBox1_GotFocus(object sender, EventArgs e)
        {
            // Shows the on-screen keyboard when the text box gets focus.
            this.inputPanel1.Enabled = true;
        }

        private void touchPictureButton1_LostFocus(object sender, EventArgs e)
        {
            // Hides the keyboard when the Translate button loses focus.
            this.inputPanel1.Enabled = false;
        }

        private void touchTextBox1_TextBoxTextChanged(object sender, EventArgs e)
        {
            // Instant mode only. Each change with non-blank trimmed text starts a new worker on
            // the trimmed text, and earlier workers keep running. Their results are dropped
            // because the phrase no longer matches.
            if (useOne)
            {
                if (this.touchTextBox1.TextBoxText.Length >= 1)
                {
                    this.text2beConverted = this.touchTextBox1.TextBoxText;
                    text2beConverted = text2beConverted.Trim();
                    if (text2beConverted.Length >= 1)
                    {
                        t = new Thread(this.getText);
                        t.Start();
                    }
                }
                
                // A blank box clears both the phrase and the list, so results still in flight are
                // dropped or clear the list.
                if (this.touchTextBox1.TextBoxText.Trim() == "" || this.touchTextBox1.TextBoxText.Trim().Length == 0)
                {
                    this.text2beConverted = "";
                    this.touchListBox1.PrepareAnimation();
                    this.touchListBox1.Items.Clear();
                    this.touchListBox1.UpdateList();
                }
            }
        }

        private void touchCheckBox1_Click(object sender, EventArgs e)
        {
            // Instant mode is on when this handler reads Checked as false.
            if (!touchCheckBox1.Checked) useOne = true;
            else useOne = false;
        }

        private void touchTextBox1_Click(object sender, EventArgs e)
        {
            // Tapping the text box also shows the keyboard.
            this.inputPanel1.Enabled = true;
        }


    }
}
