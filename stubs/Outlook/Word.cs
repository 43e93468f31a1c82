// Stand-in for Word's editor inside Outlook (Microsoft.Office.Interop.Word), as Inspector.WordEditor hands it
// out: a document over the appointment's body, with its hyperlinks and Find/Replace.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;

namespace Microsoft.Office.Interop.Word
{
    public interface Document
    {
        Range Range(object Start, object End);
        Hyperlinks Hyperlinks { get; }
        Range Content { get; }
    }

    public interface Range
    {
        string Text { get; set; }
        Hyperlinks Hyperlinks { get; }
        Find Find { get; }
    }

    public interface Hyperlinks : IEnumerable
    {
        Hyperlink Add(object Anchor, object Address);
    }

    public interface Hyperlink
    {
        string Address { get; }
        string SubAddress { get; }
        void Delete();
    }

    public interface Find
    {
        string Text { get; set; }
        Replacement Replacement { get; }
        void ClearFormatting();
        bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl);
    }

    public interface Replacement
    {
        string Text { get; set; }
        void ClearFormatting();
    }

    public enum WdReplace
    {
        wdReplaceNone = 0,
        wdReplaceOne = 1,
        wdReplaceAll = 2,
    }

    public class DocumentClass : Document, Hyperlinks, Find, Replacement
    {
        readonly AppointmentItemClass item;

        public DocumentClass(AppointmentItemClass item) { this.item = item; }

        public Range Range(object Start, object End) { return new RangeClass(this, (int)Start, (int)End); }
        public Hyperlinks Hyperlinks { get { return this; } }
        public Range Content { get { return new RangeClass(this, 0, Body.Length); } }
        public Replacement Replacement { get { return this; } }

        internal string Body { get { return item.Body; } set { item.Body = value; } }

        /// <summary>
        /// The Anchor is ignored, and the link is only added to the appointment's list, unlike
        /// Word, which turns the anchor range into a hyperlink.
        /// </summary>
        public Hyperlink Add(object Anchor, object Address)
        {
            HyperlinkClass link = new HyperlinkClass(item, (string)Address);
            item.Hyperlinks.Add(link);
            return link;
        }

        public IEnumerator GetEnumerator() { return item.Hyperlinks.ToList().GetEnumerator(); }

        string findText;
        string replacementText;
        string Find.Text { get { return findText; } set { findText = value; } }
        string Replacement.Text { get { return replacementText; } set { replacementText = value; } }
        public void ClearFormatting() { }

        /// <summary>
        /// Only Replace is read; the text comes from Find.Text. Unlike Word, wdReplaceOne changes
        /// nothing and only reports whether the text was found.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            bool found = Body.Contains(findText);
            if (found)
            {
                Body = (WdReplace)Replace == WdReplace.wdReplaceAll ? Body.Replace(findText, replacementText) : Body;
            }
            return found;
        }
    }

    public class RangeClass : Range
    {
        readonly DocumentClass document;
        readonly int start;
        int end;

        public RangeClass(DocumentClass document, int start, int end)
        {
            this.document = document;
            this.start = start;
            this.end = end;
        }

        public string Text
        {
            get { return document.Body.Substring(start, end - start); }
            set
            {
                document.Body = document.Body.Substring(0, start) + value + document.Body.Substring(end);
                end = start + value.Length;
            }
        }

        /// <summary>
        /// Both return the whole document's hyperlinks and Find, unlike Word, which limits them to
        /// this range.
        /// </summary>
        public Hyperlinks Hyperlinks { get { return document; } }
        public Find Find { get { return document; } }
    }

    public class HyperlinkClass : Hyperlink
    {
        readonly AppointmentItemClass item;

        public HyperlinkClass(AppointmentItemClass item, string address)
        {
            this.item = item;
            Address = address.Split('#')[0];
            SubAddress = address.Contains("#") ? address.Substring(address.IndexOf('#') + 1) : "";
        }

        public string Address { get; private set; }
        public string SubAddress { get; private set; }
        public void Delete() { item.Hyperlinks.Remove(this); }
    }
}
