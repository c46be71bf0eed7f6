/*
 * Applies one notes font and a plain paragraph layout to DevExpress rich edit controls. The font
 * comes from CApp.DefaultNotesFont, except that its name is replaced by the system icon title font
 * when IsFontInstalled finds the configured family missing. GetDefaultFontName and
 * GetDefaultFontSize feed both the document-wide defaults in SetupDefaultCharProperties and the
 * range-level formatting in ApplyDefaultCharProperties. Both font methods assert the name and size
 * before writing anything, and the range methods wrap their edits in paired begin and end update
 * calls on the document.
 */
using System;
using DevExpress.XtraRichEdit.API.Native;
using System.Drawing;
using DevExpress.XtraRichEdit;

namespace ClinicOffice {
    /// <summary>
    /// Utility class to help with richedit text control
    /// </summary>
    public static class cRTFHelper {

        /// <summary>
        /// Setup the text control to use the default character format for notes rich text fields for dental chart
        /// and dental chart
        /// </summary>
        /// <param name="RichEdit"></param>
        public static void SetupDefaultCharProperties(RichEditControl RichEdit) {
            // Both checks run before any property is written, so a failed assertion leaves the
            // control's defaults as they were; each call to GetDefaultFontName builds a fresh test
            // Font.
            PSUtils.AssertCondition(PSUtils.IsValidFontName(GetDefaultFontName()), StringLookup.GetText(LangMgrMessagebox.B1, 1304));
            PSUtils.AssertCondition(PSUtils.IsValidFontSize(GetDefaultFontSize()), StringLookup.GetText(LangMgrMessagebox.B1, 1305));

            // These are document defaults, so they reach text that has no explicit formatting;
            // ApplyDefaultCharProperties is the variant that stamps a given range.
            RichEdit.Document.DefaultCharacterProperties.FontName = GetDefaultFontName();
            RichEdit.Document.DefaultCharacterProperties.FontSize = GetDefaultFontSize();
            RichEdit.Document.DefaultCharacterProperties.FontBold = CApp.DefaultNotesFont.Bold;
            RichEdit.Document.DefaultCharacterProperties.FontItalic = CApp.DefaultNotesFont.Italic;
            RichEdit.Document.DefaultCharacterProperties.FontUnderline = CApp.DefaultNotesFont.Underline;
        } // SetupDefaultCharProperties

        public static void ApplyDefaultCharProperties(RichEditControl RichEdit, DocumentRange rng) {
            PSUtils.AssertCondition(PSUtils.IsValidFontName(GetDefaultFontName()), StringLookup.GetText(LangMgrMessagebox.B1, 1304));
            PSUtils.AssertCondition(PSUtils.IsValidFontSize(GetDefaultFontSize()), StringLookup.GetText(LangMgrMessagebox.B1, 1305));

            // BeginUpdateCharacters returns the properties for rng, and the changes are applied by
            // EndUpdateCharacters with that same object, so the two calls must stay paired.
            CharacterProperties cph = RichEdit.Document.BeginUpdateCharacters(rng);
            cph.FontName = GetDefaultFontName();
            cph.FontSize = GetDefaultFontSize();
            cph.FontBold = CApp.DefaultNotesFont.Bold;
            cph.FontItalic = CApp.DefaultNotesFont.Italic;
            cph.FontUnderline = CApp.DefaultNotesFont.Underline;
            RichEdit.Document.EndUpdateCharacters(cph);
        }
        
        /// <summary>
        /// Resets the paragraphs in the range to a plain layout: left aligned, no indent or
        /// spacing, single line spacing and no frame.
        /// </summary>
        public static void ApplyDefaultParagraphProperties(RichEditControl RichEdit, DocumentRange rng) {
            // As with the character version, every setting below is applied to rng only when
            // EndUpdateParagraphs is called with this object.
            ParagraphProperties pph = RichEdit.Document.BeginUpdateParagraphs(rng);
            pph.Alignment = ParagraphAlignment.Left;
            pph.Indentation = 0;
            pph.FirstLineIndent = 0;
            pph.ContextualSpacing = false;
            pph.AddSpaceBetweenParagraphs = false;
            pph.SpacingAfter = 0;
            pph.SpacingBefore = 0;
            pph.LineSpacing = 1;
            pph.LineSpacingType = ParagraphLineSpacing.Single;
            pph.AutomaticTabStop = false;
            // Explicit tab stops are rebuilt only under the default tab stop style; under any
            // other style the existing stops in pph.Tabs are left untouched.
            if (RichEdit.Options.Behavior.TabStopStyle == TabStopStyle.Default) {
                TabInfoCollection tbc = pph.Tabs;
                tbc.Clear();
                for (int i = 0; i < 60; i++) {
                    // Stop i sits at 600 * i, giving 60 stops from 0 up to 35400 (i = 59) in the
                    // document's units.
                    TabInfo tb = new TabInfo(600 * i);
                    tbc.Add(tb);
                }
            }
            pph.KeepLinesTogether = true;
            pph.KeepWithNext = false;
            pph.HorizontalLocation = ParagraphHorizontalLocation.Character;  // NOTE: Requires .Net 4.0 else use ParagraphHorizontalLocation.RelativeToColumn
            pph.VerticalLocation = ParagraphVerticalLocation.Line;  // NOTE: Requires .Net 4.0 else use ParagraphVerticalLocation.InLine
            pph.PageBreakBefore = false;
            pph.SuppressLineNumbers = true;
            pph.SuppressHyphenation = true;
            pph.SpacingMultiplier = 1;
            pph.Frame.FrameType = ParagraphFrameType.None;
            pph.Frame.FrameAlignment = ParagraphFrameAlignment.None;
            pph.Frame.FrameHorizontalAlignment = ParagraphFrameHorizontalAlignment.None;
            pph.Frame.FrameVerticalAlignmentPosition = 0;
            pph.Frame.FrameHorizontalAlignmentPosition = 0;
            pph.Frame.Height = 0;
            pph.Frame.Width = 0;
            pph.Frame.FrameTextWrapType = ParagraphFrameTextWrapType.Around;
            pph.Frame.DropCapType = ParagraphFrameDropCapType.None;
            pph.Frame.LineCount = 0;
            pph.Frame.SpaceHorizontal = 0;
            pph.Frame.SpaceVertical = 0;
            RichEdit.Document.EndUpdateParagraphs(pph);
        }

        public static bool IsFontInstalled(string fontName) {
            // GDI+ substitutes another family when the requested one is missing, so the created
            // font's name then differs from fontName; the case-insensitive compare turns that into
            // the installed test, and the using block disposes the test font.
            using (Font TestFont = new Font(fontName, 10))
                return 0 == string.Compare(fontName, TestFont.Name, StringComparison.InvariantCultureIgnoreCase); // bizarely this is how the .Net doco suggests you see if a font is valid....
        }

        public static string GetDefaultFontName() {
            // If the configured family is not installed, the icon title font's family is returned
            // instead, while size, bold, italic and underline still come from
            // CApp.DefaultNotesFont.
            return (IsFontInstalled(CApp.DefaultNotesFont.Name) ? CApp.DefaultNotesFont.Name : SystemFonts.IconTitleFont.Name);  
        }

        public static int GetDefaultFontSize() {
            return CApp.DefaultNotesFont.Size;
        }
    }
}
