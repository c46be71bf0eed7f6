// Stand-in for DevExpress.XtraRichEdit.API.Native (DevExpress WinForms suite, not served here): a
// rich edit control's document over its RichTextBox: positions are character offsets, a range is
// a start and a length, bookmarks are named ranges kept by the document, and an inserted image
// stands in the text as one object character (the box shows no pictures).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum InsertOptions { KeepSourceFormatting, MatchDestinationFormatting, KeepTextOnly }

    public class DocumentPosition : IComparable<DocumentPosition>
    {
        internal DocumentPosition(int offset) { Offset = offset; }
        internal int Offset { get; }
        public int ToInt() { return Offset; }
        public int CompareTo(DocumentPosition other) { return Offset.CompareTo(other.Offset); }
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int length) { Start = new DocumentPosition(start); Length = length; }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get { return new DocumentPosition(Start.Offset + Length); } }
        public int Length { get; }
    }

    public class Bookmark
    {
        internal Bookmark(string name, DocumentRange range) { Name = name; Range = range; }
        public string Name { get; }
        public DocumentRange Range { get; }
    }

    public class BookmarkCollection
    {
        private readonly List<Bookmark> m_list = new List<Bookmark>();

        public int Count { get { return m_list.Count; } }
        public Bookmark this[int index] { get { return m_list[index]; } }
        public Bookmark Create(DocumentRange range, string name)
        {
            var bm = new Bookmark(name, range);
            m_list.Add(bm);
            return bm;
        }
        public void Remove(Bookmark bookmark) { m_list.Remove(bookmark); }
        internal void Clear() { m_list.Clear(); }
    }

    public class DocumentImage
    {
        internal DocumentImage(DocumentRange range, Image image) { Range = range; Image = image; }
        public DocumentRange Range { get; }
        public Image Image { get; }
    }

    public class DocumentImageCollection
    {
        private readonly RichTextBox m_box;

        internal DocumentImageCollection(RichTextBox box) { m_box = box; }

        public DocumentImage Insert(DocumentPosition pos, Image image)
        {
            m_box.Select(pos.Offset, 0);
            m_box.SelectedText = "\uFFFC";
            return new DocumentImage(new DocumentRange(pos.Offset, 1), image);
        }
    }

    public class Document : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        private readonly RichTextBox m_box;

        internal Document(RichTextBox box)
        {
            m_box = box;
            Images = new DocumentImageCollection(box);
        }

        public BookmarkCollection Bookmarks { get; } = new BookmarkCollection();
        public DocumentImageCollection Images { get; }

        public DocumentPosition CaretPosition
        {
            get { return new DocumentPosition(m_box.SelectionStart); }
            set { m_box.Select(value.Offset, 0); }
        }

        public DocumentRange CreateRange(DocumentPosition start, int length) { return new DocumentRange(start.Offset, length); }

        public string GetText(DocumentRange range)
        {
            int start = Math.Min(range.Start.Offset, m_box.TextLength);
            return m_box.Text.Substring(start, Math.Min(range.Length, m_box.TextLength - start));
        }

        public void Delete(DocumentRange range)
        {
            m_box.Select(range.Start.Offset, range.Length);
            m_box.SelectedText = "";
        }
    }
}
