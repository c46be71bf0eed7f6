/*
 * A DevExpress form with two memo editors, for previous and new text, and OK and Cancel buttons.
 * As shown, ReadOnly always reports true, InitialChar the null character, and PrevText and NewText
 * null. The setters and methods have empty bodies.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ClinicOffice
{
    public class frmMemoEditor : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private MemoEdit memoNew;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private MemoEdit memoPrev;
        private SimpleButton btCancel;
        private SimpleButton btOK;
        /// <summary>
        /// Static, so a single memo reference is shared by every instance of the form and by the
        /// static handlers.
        /// </summary>
        private static MemoEdit ActiveMemo;
        private bool m_readOnly;
        private char m_initialChar;

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when there is one, then the base form.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

        public static void HookMemoEdit(MemoEdit Memo, bool IsClinicalMemo)
        {
        }

        private static void memo_DoubleClick(object sender, EventArgs e)
        {
        }

        private static void memo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private static void Memo_Disposed(object sender, EventArgs e)
        {
        }

        private static void Memo_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
        }

        private static void OnStampNotesTop(object sender, EventArgs e)
        {
        }

        private static void OnStampNotesBottom(object sender, EventArgs e)
        {
        }

        public bool ReadOnly
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public char InitialChar
        {
            get
            {
                return '\0';
            }
            set
            {
            }
        }

        public frmMemoEditor()
        {
        }

        private void frmMemoEditor_Shown(object sender, EventArgs e)
        {
        }


        public string PrevText
        {
            get
            {
                return null;
            }
        }

        public void SetPrevText(string Value, bool CanEditLast)
        {
        }

        public string NewText
        {
            get
            {
                return null;
            }
        }
    }
}
