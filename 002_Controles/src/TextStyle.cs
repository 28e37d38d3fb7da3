/*
 * Holds text formatting and converts it to and from a pipe-separated string of Key:Value pairs, so
 * that a style can be stored as plain text. ToString writes every property, with colours as signed
 * ARGB integers. Parse reads that form back and fills any missing key with its own defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;

namespace Controles
{
    public class TextStyle
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public int Size { get; set; }
        public string FontFamily { get; set; }
        public HorizontalAlign HAlign { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }

        /// <summary>
        /// Output looks like
        /// Bold:True|Italic:False|Underline:False|Size:12|FontFamily:Verdana|HAlign:Left|BackColor:-1|ForeColor:-16777216,
        /// where -1 is opaque white and -16777216 is opaque black.
        /// </summary>
        public override string ToString()
        {
            string r = "";
            r += "Bold:" + Bold.ToString() + "|";
            r += "Italic:" + Italic.ToString() + "|";
            r += "Underline:" + Underline.ToString() + "|";
            r += "Size:" + Size + "|";
            r += "FontFamily:" + FontFamily + "|";
            r += "HAlign:" + HAlign + "|";
            r += "BackColor:" + BackColor.ToArgb() + "|";
            r += "ForeColor:" + ForeColor.ToArgb();
            return r;
        }


        public static TextStyle Parse(string text)
        {
            TextStyle r = new TextStyle();
            // These defaults differ from a newly constructed instance, whose colours are empty and
            // whose size is 0; null or empty text returns them unchanged.
            r.BackColor = Color.White;
            r.ForeColor = Color.Black;
            r.HAlign = HorizontalAlign.Left;
            r.Size = 12;
            r.FontFamily = "Verdana";
            if (string.IsNullOrEmpty(text))
                return r;
            // Empty segments from doubled or trailing pipes are dropped. Values must not contain
            // '|' or ':', because a second ':' cuts the value short and a segment with no ':'
            // throws IndexOutOfRangeException.
            string[] parts = text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> props = new Dictionary<string, string>();
            foreach (string p in parts)
            {
                string[] kv = p.Split(new char[] { ':' });
                // Dictionary.Add throws ArgumentException if a key repeats, as in Size:10|Size:11.
                props.Add(kv[0], kv[1]);
            }

            // Unknown keys are ignored. bool.Parse accepts True or False in any letter case and
            // throws FormatException on other text, as int.Parse does below.
            if (props.ContainsKey("Bold"))
                r.Bold = bool.Parse(props["Bold"]);
            if (props.ContainsKey("Italic"))
                r.Italic = bool.Parse(props["Italic"]);
            if (props.ContainsKey("Underline"))
                r.Underline = bool.Parse(props["Underline"]);
            if (props.ContainsKey("Size"))
                r.Size = int.Parse(props["Size"]);
            if (props.ContainsKey("FontFamily"))
                r.FontFamily = props["FontFamily"];
            if (props.ContainsKey("HAlign"))
                r.HAlign = (HorizontalAlign)Enum.Parse(typeof(HorizontalAlign), props["HAlign"]);
            if (props.ContainsKey("BackColor"))
                r.BackColor = Color.FromArgb(int.Parse(props["BackColor"]));
            if (props.ContainsKey("ForeColor"))
                r.ForeColor = Color.FromArgb(int.Parse(props["ForeColor"]));
            return r;
        }

    }
}
