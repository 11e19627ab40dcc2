/*
 * A custom touch-list row that paints up to three stacked text blocks: the translation with its
 * sub text appended, the source phrase, and an optional romanization line. Each content or height
 * setter stores its value and calls Update so the row is redrawn. OnPaint picks the background
 * from the selection state and row index, then lays the blocks top to bottom using Ht2, Ht1 and
 * Ht3 as their heights. Wrap is a separate helper that breaks text into length-limited lines while
 * keeping angle-bracket tags together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Collections;

namespace GooTranslate2
{
    public class MyListItem : mirabyte.Mobile.TouchControls2.TouchListItem
    {
        public bool ShowSubText { get; set; }

        public string TText
        {
            get { return transText; }
            set
            {
                transText = value;
                Update();
            }
        } 
        public string SubText
        {
            get { return subText; }
            set
            {
                subText = value;
                Update();
            }
        }
        public string Roman
        {
            get { return roman; }
            set
            {
                roman = value;
                Update();
            }
        }
        
        private Color backgroundColor = Color.Red;
        private Color grn = Color.Green;
        private string text = string.Empty;
        private string subText = string.Empty;
        private string roman = string.Empty;
        private object tag = string.Empty;
        private string transText = string.Empty;
        public Rectangle oldRect = new Rectangle();
        public Rectangle lastRectItemNew = new Rectangle();
        private int lastRectHeight = -1;
        public MyListItem(mirabyte.Mobile.TouchControls2.TouchListBox TouchListBox)
        {
            this.TouchListBox = TouchListBox;
        }
        /// <summary>
        /// These start at -1, and OnPaint casts each straight to an int rectangle height with no
        /// check, so an unset value gives a height of -1.
        /// </summary>
        private float ht1 = -1; 
        private float ht2 = -1;
        private float ht3 = -1;
        public float Ht1
        {
            get { return ht1; }
            set
            {
                ht1 = value;
                Update();
            }
        }
        public float Ht2
        {
            get { return ht2; }
            set
            {
                ht2 = value;
                Update();
            }
        }

        public float Ht3
        {
            get { return ht3; }
            set
            {
                ht3 = value;
                Update();
            }
        }

        public Font SubTextFont { get; set; }
        public Color SubTextFontColor { get; set; }
        public Color SubTextFontColorSelected { get; set; }
        public Font SubTextFontSelected { get; set; }
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Update();
            }
        }
        public object Tag
        {
            get { return tag; }
            set
            {
                tag = value;
                Update();
            }
        }
        public Font TextFont { get; set; }
        public Color TextFontColor { get; set; }
        public Color TextFontColorSelected { get; set; }
        public Font TextFontSelected { get; set; }

        public override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Font phraseFont = new Font("Calibri", 8, FontStyle.Regular);
            Font translationFont = new Font("Calibri", 9, FontStyle.Regular);
            Font romanFont = new Font("Calibri", 7, FontStyle.Regular);
            
            Rectangle clip = e.ClipRectangle;
            var selectedBrush = new SolidBrush(Color.Sienna);
            var phraseBrush = new SolidBrush(Color.Gray);
            var translationBrush = new SolidBrush(Color.FromArgb(208, 43, 85));
            var romanBrush = new SolidBrush(Color.Blue);
            // A selected row gets a Sienna fill, and all three text brushes switch to white so the
            // text stays readable on it.
            if (base.Selected)
            {
                graphics.FillRectangle(selectedBrush, clip);
                phraseBrush = new SolidBrush(Color.White);
                translationBrush = new SolidBrush(Color.White);
                romanBrush = new SolidBrush(Color.White);
            }
            else
            {
                // Unselected rows alternate: even indexes are white and odd ones light gray
                // (224,224,224).
                if (base.Index % 2 == 0) graphics.FillRectangle(new SolidBrush(Color.White), clip);
                else graphics.FillRectangle(new SolidBrush(Color.FromArgb(224, 224, 224)), clip);
            }

            //draw item border
            graphics.DrawRectangle(new Pen(Color.White), clip);

            // The width comes from the screen's working area minus 15, not from the clip, so every
            // row spans the same width whatever region is being repainted.
            Rectangle rect1 = new Rectangle(clip.Left + 2, clip.Top + 2, Screen.PrimaryScreen.WorkingArea.Width - 15, (int)ht2);

            // The sub text is joined to the translation with no separator.
            graphics.DrawString(transText + subText, translationFont, translationBrush, rect1);

            // Each block starts one pixel below the previous one and two pixels further right.
            // With clip.Top 100 and Ht2 30, rect1.Top is 102 and rect2.Top is 133.
            Rectangle rect2 = new Rectangle(rect1.Left + 2, rect1.Top + rect1.Height + 1, Screen.PrimaryScreen.WorkingArea.Width - 15, (int)ht1);
            graphics.DrawString(text, phraseFont, phraseBrush, rect2);


            // Continuing that example with Ht1 20, rect3.Top is 154 and rect3.Left is clip.Left +
            // 6.
            Rectangle rect3 = new Rectangle(rect2.Left + 2, rect2.Top + (rect2.Height + 1), Screen.PrimaryScreen.WorkingArea.Width - 15, (int)ht3);
            if (roman != "")
            {
                graphics.DrawString("Romanization (beta) : " + roman, romanFont, romanBrush, rect3);
            }

            graphics.Dispose(); 
        }
        /// <summary>
        /// Returns lines whose length stays under maxLength; the first line keeps a leading space.
        /// For "hello big world" with maxLength 10, the result is " hello" then "big world". A
        /// maxLength of 0 throws DivideByZeroException at the capacity calculation.
        /// </summary>
        public ArrayList Wrap(string text, int maxLength)
        {
            string[] textParts = text.Split(' ');
            int lineLength = 0;
            ArrayList Lines = new ArrayList(text.Length / maxLength);
            string newTxt = "";
            bool inTag = false;
            foreach (string word in textParts)
            {
                // Double spaces produce empty parts, which are skipped.
                if (word.Length <= 0) continue;
                // From a word starting with "<" through the word containing ">", words are
                // appended without counting toward lineLength. After a word ending in "." no space
                // is added.
                if (word.Substring(0, 1) == "<") inTag = true;
                if (inTag)
                {
                    if (newTxt.EndsWith(".")) newTxt += word;
                    else newTxt += " " + word;
                    if (word.IndexOf(">") > -1) inTag = false;
                }
                else
                {
                    // The + 1 counts the space added before the word.
                    if (lineLength + word.Length + 1 < maxLength)
                    {
                        newTxt += " " + word;
                        lineLength += word.Length + 1;
                    }
                    else
                    {
                        // An over-long word starts a new line holding itself, even if it is longer
                        // than maxLength.
                        if (newTxt != "") Lines.Add(newTxt);
                        newTxt = word;
                        lineLength = word.Length;
                    }
                }
            }
            if (newTxt != "")
                Lines.Add(newTxt);
            return Lines;
        } 
    }
}
