using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PSTaskDialog
{
    public enum CommonDialogIconShape { CommonDialogNone, CommonDialogInformation, CommonDialogQuestion, CommonDialogWarning, CommonDialogError }

    public enum CommonDialogMessageSymbol { CommonDialogMessageNone, CommonDialogMessageQuestionYesNo, CommonDialogMessageEmptyTaskDialog }

    public enum CommonDialogResultSymbol { CommonDialogResultUndefined, CommonDialogResultOK, CommonDialogResultCancel, CommonDialogResultYes, CommonDialogResultNo }

    public enum CommonDialogResultsButtonConfiguration { CommonDialogButtonOK, CommonDialogButtonOKCancel, CommonDialogButtonYesNo, CommonDialogButtonYesNoCancel, CommonDialogButtonRows }

    public enum CommonDialogResultSymbolAdvUse { CommonDialogResultUndefined }

    /// <summary>
    /// These are the standard Windows button ids. DisplayMessage reads only No, which makes the
    /// second button the default.
    /// </summary>
    public enum CommonDialogResultButtonIds { CommonDialogResultOK = 1, CommonDialogResultCancel = 2, CommonDialogResultYes = 6, CommonDialogResultNo = 7 }

    /// <summary>
    /// A task dialog (own code the first commit names and has no file): the title, instruction and
    /// message shown in a message box with the buttons asked for; the answer is the button pressed.
    /// Command rows are offered as Yes and No, in the order they were added.
    /// </summary>
    public class cTaskDialog
    {
        /// <summary>
        /// Only the row's text is kept. Its result, default, elevation and note are not used.
        /// </summary>
        private readonly List<string> m_commands = new List<string>();

        /// <summary>
        /// DisplayMessage reads only Instruction, InformationalText and Title from these
        /// properties.
        /// </summary>
        public bool AllowDialogDefaultButtonChange { get; set; }
        public string ApplicationPath { get; set; }
        public bool CausesRestart { get; set; }
        public int DefaultCommandResId { get; set; }
        public int DefaultControlResId { get; set; }
        public string DefaultLinkHRef { get; set; }
        public bool EnableCommandLink { get; set; }
        public bool EnableHyperlinks { get; set; }
        public bool EnableRadio { get; set; }
        public string InformationalText { get; set; }
        public string Instruction { get; set; }
        public Image MainIcon { get; set; }
        public bool PositionRelativeToMainApplication { get; set; }
        public bool PositionRelativeToMainWindow { get; set; }
        public bool ShowExpandedInformation { get; set; }
        public bool ShowRelatedLinks { get; set; }
        public string Symbol { get; set; }
        public string Title { get; set; }
        public bool UseApplicationIcon { get; set; }
        public bool UseCommandLinkChevrons { get; set; }
        public bool VerificationFlagChecked { get; set; }

        private MessageBoxIcon m_icon = MessageBoxIcon.None;

        /// <summary>A task dialog in one call: handed on to PracticeManager's, whose buttons and icons it takes.</summary>
        public static DialogResult MessageBox(IWin32Window Owner, string Title, string MainInstruction, string Content, string ExpandedInfo,
            PracticeManager.eTaskDialogButtons Buttons, PracticeManager.eSysIcons MainIcon, PracticeManager.eSysIcons FooterIcon)
        {
            return PracticeManager.cTaskDialog.ShowMessageBox(Title, MainInstruction, Content, ExpandedInfo, Buttons, MainIcon, FooterIcon);
        }
        /// <summary>A picture as the dialog's main icon (it is shown as it is).</summary>
        public Image ToIcon(Image Picture) { return Picture; }

        public void SetMainIconFromSymbol(CommonDialogIconShape Shape)
        {
            // A shape other than these four shows no icon.
            m_icon = Shape == CommonDialogIconShape.CommonDialogQuestion ? MessageBoxIcon.Question : Shape == CommonDialogIconShape.CommonDialogWarning ? MessageBoxIcon.Warning
                : Shape == CommonDialogIconShape.CommonDialogError ? MessageBoxIcon.Error : Shape == CommonDialogIconShape.CommonDialogInformation ? MessageBoxIcon.Information : MessageBoxIcon.None;
        }

        /// <summary>The instruction stays as Instruction has it.</summary>
        public void SetMainInstructionTextFromSymbol(CommonDialogMessageSymbol Symbol) { }

        /// <summary>A command row; the first answers Yes, the second No.</summary>
        public void AddCommandControlSymbol(CommonDialogResultSymbol Result, bool IsDefault, bool Elevated, string Note, string Text) { m_commands.Add(Text); }

        public CommonDialogResultSymbol DisplayMessage(IWin32Window Owner, string Message, CommonDialogMessageSymbol Symbol, CommonDialogResultsButtonConfiguration Buttons,
            CommonDialogResultSymbolAdvUse AdvUse, int DefaultButtonId, bool PlaySound)
        {
            // Null or empty parts are left out, and the rest are separated by a blank line.
            string text = string.Join("\n\n", new[] { Instruction, Message, InformationalText }.Where(s => !string.IsNullOrEmpty(s)));
            // CommandDialogButtonRows, like YesNo, falls through to Yes and No buttons.
            MessageBoxButtons buttons = Buttons == CommonDialogResultsButtonConfiguration.CommonDialogButtonOK ? MessageBoxButtons.OK
                : Buttons == CommonDialogResultsButtonConfiguration.CommonDialogButtonOKCancel ? MessageBoxButtons.OKCancel
                : Buttons == CommonDialogResultsButtonConfiguration.CommonDialogButtonYesNoCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
            // Only the first two command rows are listed. Any later rows cannot be chosen.
            if (Buttons == CommonDialogResultsButtonConfiguration.CommonDialogButtonRows && m_commands.Count > 0)
                text += "\n\nYes: " + m_commands[0] + (m_commands.Count > 1 ? "\nNo: " + m_commands[1] : "");
            // With OKCancel, a No default makes Cancel the default. Any other id makes the first
            // button the default.
            MessageBoxDefaultButton def = DefaultButtonId == (int)CommonDialogResultButtonIds.CommonDialogResultNo ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1;
            // A null title is shown as empty.
            switch (XtraMessageBox.Show(Owner, text, Title ?? "", buttons, m_icon, def))
            {
                case DialogResult.OK: return CommonDialogResultSymbol.CommonDialogResultOK;
                case DialogResult.Yes: return CommonDialogResultSymbol.CommonDialogResultYes;
                case DialogResult.No: return CommonDialogResultSymbol.CommonDialogResultNo;
                case DialogResult.Cancel: return CommonDialogResultSymbol.CommonDialogResultCancel;
                // Any other result, for example Abort, maps to Undefined.
                default: return CommonDialogResultSymbol.CommonDialogResultUndefined;
            }
        }
    }
}
