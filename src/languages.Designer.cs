using mirabyte.Mobile.TouchControls2;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using GooTranslate2.Properties;
using System.Collections;

namespace GooTranslate2
{
    public class languages : mirabyte.Mobile.TouchControls2.Dialogs.AlphaForm
    {
        private MainMenu mainMenu1;
        private TouchListBox langList;
        Dictionary<string, string> langpair;

        public List<KeyValuePair<string, string>> myList;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.langList = new mirabyte.Mobile.TouchControls2.TouchListBox();
            this.SuspendLayout();
            // 
            // langList
            // 
            this.langList.CacheDistance = 1000;
            this.langList.Location = new System.Drawing.Point(9, 40);
            this.langList.Name = "langList";
            this.langList.ScrollBarColor = System.Drawing.Color.Gray;
            this.langList.SelectedIndex = -1;
            this.langList.SelectionTimerInterval = 200;
            this.langList.Size = new System.Drawing.Size(463, 457);
            this.langList.TabIndex = 1;
            this.langList.UseCache = true;
            // 
            // languages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.langList);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "languages";
            this.Text = "languages";
            this.Click += new System.EventHandler(this.languages_Click);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components = null;
        public string langFullName = string.Empty;
        public string langFullCode = string.Empty;
        public bool closed = false;
        public bool sms = false;
        public bool play = false;
        public bool copy = false;
        public bool disablePlay = false;
        public bool dontProcessSubLang = false;

        public languages()
        {
            InitializeComponent();
            initVoiceNotSupportedList();
            loadLanguages();
            initLangList();
            resizeListBox();
        }
        public languages(string LangName, string langCode)
        {
            InitializeComponent();
            initVoiceNotSupportedList();
            loadLanguages();
            initLangList();
            resizeListBox();

            langFullName = LangName;
            langFullCode = langCode;

            // Select the nearby language in list
            int i = -1;
            foreach (KeyValuePair<string, string> L in myList)
            {
                i++;
                if (L.Value == langFullCode) break;
            }
            langList.SelectedIndex = i;
        } 
        
        public ArrayList voiceNotSupported;
        private void initVoiceNotSupportedList()
        {
            voiceNotSupported = new ArrayList();
            voiceNotSupported.Add("ar");
            voiceNotSupported.Add("az");
            voiceNotSupported.Add("be");
            voiceNotSupported.Add("bg");
            voiceNotSupported.Add("et");
            voiceNotSupported.Add("tl");
            voiceNotSupported.Add("gl");
            voiceNotSupported.Add("iw");
            voiceNotSupported.Add("ga");
            voiceNotSupported.Add("ja");
            voiceNotSupported.Add("ko");
            voiceNotSupported.Add("lt");
            voiceNotSupported.Add("ms");
            voiceNotSupported.Add("mt");
            voiceNotSupported.Add("fa");
            voiceNotSupported.Add("sl");
            voiceNotSupported.Add("th");
            voiceNotSupported.Add("uk");
            voiceNotSupported.Add("yi");
        }

        public languages(bool param, string lancode, bool textMoreThan100)
        {
            InitializeComponent();
            initVoiceNotSupportedList();
            loadLanguages();

            if (textMoreThan100) disablePlay = true;

            if (voiceNotSupported.Contains(lancode)) initOptList(false);
            else initOptList(true);
            resizeListBox();
        }

        private void loadLanguages()
        {
            langpair = new Dictionary<string, string>();
            langpair.Add("English", "en");
            langpair.Add("French", "fr");
            langpair.Add("Spanish", "es");
            langpair.Add("Afrikaan", "af");
            langpair.Add("Albanian", "sq");            
            langpair.Add("Arabic", "ar");
            langpair.Add("Armenian", "hy");
            langpair.Add("Azerbaijani", "az");            
            langpair.Add("Belarusian", "be");
            langpair.Add("Bulgarian", "bg");
            langpair.Add("Catalan", "ca");            
            langpair.Add("Chinese", "zh-CN");
            langpair.Add("Croatian", "hr");
            langpair.Add("Czech", "cs");            
            langpair.Add("Danish", "da");
            langpair.Add("Dutch", "nl");
            langpair.Add("Estonian", "et");            
            langpair.Add("Filipino", "tl");
            langpair.Add("Finnish", "fi");
            langpair.Add("Galician", "gl");            
            langpair.Add("German", "de");
            langpair.Add("Greek", "el");
            langpair.Add("Hebrew", "iw");            
            langpair.Add("Hindi", "hi");
            langpair.Add("Hungarian", "hu");
            langpair.Add("Icelandic", "is");
            langpair.Add("Indonesian", "id");
            langpair.Add("Irish", "ga");            
            langpair.Add("Italian", "it");
            langpair.Add("Japanese", "ja");
            langpair.Add("Korean", "ko");            
            langpair.Add("Latvian", "lv");
            langpair.Add("Lithuanian", "lt");
            langpair.Add("Macedonian", "mk");            
            langpair.Add("Malay", "ms");
            langpair.Add("Maltese", "mt");
            langpair.Add("Norwegian", "no");            
            langpair.Add("Persian", "fa");
            langpair.Add("Polish", "pl");
            langpair.Add("Portuguese", "pt");            
            langpair.Add("Romanian", "ro");
            langpair.Add("Russian", "ru");
            langpair.Add("Serbian", "sr");            
            langpair.Add("Slovak", "sk");
            langpair.Add("Slovenian", "sl");
            langpair.Add("Swahili", "sw");
            langpair.Add("Swedish", "sv");            
            langpair.Add("Thai", "th");
            langpair.Add("Turkish", "tr");                        
            langpair.Add("Ukranian", "uk");
            langpair.Add("Vietnamese", "vi");
            langpair.Add("Welsh", "cy");
            langpair.Add("Yiddish", "yi");

            myList = new List<KeyValuePair<string, string>>(langpair);
        }
        private void initLangList()
        {
            langList.Items.Clear();
            TouchListDefaultItem MyItem;

            for (int i = 0; i < myList.Capacity; i++)
            {
                MyItem = new TouchListDefaultItem(langList);

                MyItem.ShowSubText = true;
                MyItem.Height = 86;
                MyItem.Text = myList[i].Key;
                MyItem.Tag = myList[i].Value;

                if (!voiceNotSupported.Contains(MyItem.Tag)) 
                {
                    MyItem.SubText = "Text to speech enabled";
                }

                MyItem.ShowLeftIcon = false;
                MyItem.ShowRightIcon = true;
                MyItem.OnItemClick += new TouchListItem.ItemClick(language_OnItemClick);
                langList.Items.Add(MyItem);
            }
            langList.UpdateList();
        }
        private void initOptList(bool voiceSupported)
        {
            langList.Items.Clear();

            TouchListDefaultItem MyItem = new TouchListDefaultItem(langList);

            MyItem.Height = 86;
            MyItem.Text = "Listen translation";
            MyItem.ShowLeftIcon = true;
            MyItem.LeftIcon = AlphaImage.FromByteArray(Resources.play);
            MyItem.TextPosition.LeftSpace = 96;
            MyItem.ShowRightIcon = true;
            MyItem.OnItemClick += new TouchListItem.ItemClick(play_OnItemClick);
            if (!voiceSupported || disablePlay)
            {
                MyItem.Text = "Listening not supported";
                MyItem.TextFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Strikeout);
                MyItem.OnItemClick -= new TouchListItem.ItemClick(play_OnItemClick);
                MyItem.LeftIcon = AlphaImage.FromByteArray(Resources.playNot);
            }
            langList.Items.Add(MyItem);

            MyItem = new TouchListDefaultItem(langList);
            MyItem.Height = 86;
            MyItem.Text = "Copy translation";
            MyItem.ShowLeftIcon = true;
            MyItem.TextPosition.LeftSpace = 96;
            MyItem.LeftIcon = AlphaImage.FromByteArray(Resources.copy);
            MyItem.ShowRightIcon = true;
            MyItem.OnItemClick += new TouchListItem.ItemClick(copy_OnItemClick);
            langList.Items.Add(MyItem);

            MyItem = new TouchListDefaultItem(langList);
            MyItem.Height = 86;
            MyItem.Text = "Send via SMS";
            MyItem.ShowLeftIcon = true;
            MyItem.TextPosition.LeftSpace = 96;
            MyItem.LeftIcon = AlphaImage.FromByteArray(Resources.sms);
            MyItem.ShowRightIcon = true;
            MyItem.OnItemClick += new TouchListItem.ItemClick(sendSms_OnItemClick);
            langList.Items.Add(MyItem);

            MyItem = new TouchListDefaultItem(langList);
            MyItem.Height = 86;
            MyItem.Text = "Translate to >";
            MyItem.ShowLeftIcon = true;
            MyItem.TextPosition.LeftSpace = 96;
            MyItem.LeftIcon = AlphaImage.FromByteArray(Resources.translate);
            MyItem.ShowRightIcon = true;
            MyItem.OnItemClick += new TouchListItem.ItemClick(showLangList_OnItemClick);
            langList.Items.Add(MyItem);

            MyItem = new TouchListDefaultItem(langList);
            MyItem.Height = 86;
            MyItem.Text = "Close";
            MyItem.ShowLeftIcon = false;
            MyItem.TextPosition.LeftSpace = 96;
            MyItem.ShowRightIcon = true;
            MyItem.OnItemClick += new TouchListItem.ItemClick(close_OnItemClick);
            langList.Items.Add(MyItem);

            langList.UpdateList();
        }
        private void copy_OnItemClick(Object sender, ItemEventArgs e)
        {
            copy = true;
            this.Close();
        }
        private void play_OnItemClick(Object sender, ItemEventArgs e)
        {
            play = true;
            this.Close();
        }
        public void DownloadFileBinary(string localFile, string downloadUrl)
        {
            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(downloadUrl);
            webReq.Method = "GET";
            HttpWebResponse webResp = (HttpWebResponse)webReq.GetResponse();

            Stream ReadStream = webResp.GetResponseStream();
            FileStream WriteStream = new FileStream(localFile, FileMode.Create);
            byte[] Buffer = new byte[4096];
            try
            {
                int nFetched = ReadStream.Read(Buffer, 0, Buffer.Length);
                while (nFetched > 0){
                    WriteStream.Write(Buffer, 0, nFetched);
                    nFetched = ReadStream.Read(Buffer, 0, Buffer.Length);
                }
            }
            finally
            {
                WriteStream.Close();
                ReadStream.Close();
            }
        }
        private void sendSms_OnItemClick(Object sender, ItemEventArgs e)
        {
            sms = true;
            this.Close();
        }
        private void close_OnItemClick(Object sender, ItemEventArgs e)
        {
            closed = true;
            this.Close();
        }
        private void showLangList_OnItemClick(Object sender, ItemEventArgs e)
        {
            initLangList();
            resizeListBox();
        }
        private void language_OnItemClick(Object sender, ItemEventArgs e)
        {            
            string langName = ((TouchListDefaultItem)sender).Text;
            string langCode = ((TouchListDefaultItem)sender).Tag.ToString();

            langFullName = langName;
            langFullCode = langCode;

            this.Close();
        }
        private void languages_Click(object sender, System.EventArgs e)
        {
            if (langFullCode == string.Empty)
            {
                dontProcessSubLang = true;
            }
            this.Close();
        }
        private void resizeListBox()
        {
            int totalHeight = 0;
            foreach (TouchListItem li in langList.Items) totalHeight += li.Height;
            int formHeight = this.Height;
            int formWidth = this.Width;

            if (totalHeight < formHeight / 1.1) langList.Height = totalHeight;
            else langList.Height = (int)(formHeight / 1.1);

            langList.Top = formHeight - formHeight / 2 - langList.Height / 2;
            langList.Left = (int)(formWidth * 0.01);
        }
    }
}
