// Stand-in for DevExpress.XtraWizard (DevExpress WinForms suite, not served here): a WizardControl is a
// panel that shows one page at a time with Back, Next/Finish and Cancel buttons. Next validates the page
// (PageValidating; an invalid page shows its ErrorText and stays), commits it (PageCommit), and moves
// on through SelectedPageChanging (which may cancel or name another page) and SelectedPageChanged,
// raising the new page's PageInit.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    public class BaseWizardPage : Panel
    {
        public event EventHandler PageInit;
        public event WizardPageValidatingEventHandler PageValidating;
        public event EventHandler PageCommit;

        public BaseWizardPage() { Dock = DockStyle.Fill; Visible = false; }

        internal void RaisePageInit() { PageInit?.Invoke(this, EventArgs.Empty); }
        internal WizardPageValidatingEventArgs RaisePageValidating()
        {
            var e = new WizardPageValidatingEventArgs();
            PageValidating?.Invoke(this, e);
            return e;
        }
        internal void RaisePageCommit() { PageCommit?.Invoke(this, EventArgs.Empty); }
    }

    public class WizardPage : BaseWizardPage { }
    public class WelcomeWizardPage : BaseWizardPage { }
    public class CompletionWizardPage : BaseWizardPage { }

    public class WizardPageValidatingEventArgs : EventArgs
    {
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage Prev, BaseWizardPage Page, Direction Direction) { PrevPage = Prev; this.Page = Page; this.Direction = Direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
    }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage Prev, BaseWizardPage Page, Direction Direction) { PrevPage = Prev; this.Page = Page; this.Direction = Direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage Page) { this.Page = Page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }

    public class WizardButton
    {
        internal WizardButton(Button Button) { this.Button = Button; }
        public Button Button { get; }
        public bool Enabled { get { return Button.Enabled; } set { Button.Enabled = value; } }
        public bool Visible { get { return Button.Visible; } set { Button.Visible = value; } }
        public string Text { get { return Button.Text; } set { Button.Text = value; } }
    }

    public class CustomizeCommandButtonsEventArgs : EventArgs
    {
        internal CustomizeCommandButtonsEventArgs(WizardControl w) { PrevButton = w.PrevButton; NextButton = w.NextButton; CancelButton = w.CancelButton; Page = w.SelectedPage; }
        public BaseWizardPage Page { get; }
        public WizardButton PrevButton { get; }
        public WizardButton NextButton { get; }
        public WizardButton CancelButton { get; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
    public delegate void CustomizeCommandButtonsEventHandler(object sender, CustomizeCommandButtonsEventArgs e);

    public class WizardControl : Panel
    {
        private BaseWizardPage m_selected;
        private readonly Panel m_buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event CustomizeCommandButtonsEventHandler CustomizeCommandButtons;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;

        public List<BaseWizardPage> Pages { get; } = new List<BaseWizardPage>();
        public WizardButton PrevButton { get; }
        public WizardButton NextButton { get; }
        public WizardButton CancelButton { get; }

        public WizardControl()
        {
            PrevButton = new WizardButton(new Button { Text = "< Back", Left = 250, Top = 8 });
            NextButton = new WizardButton(new Button { Text = "Next >", Left = 340, Top = 8 });
            CancelButton = new WizardButton(new Button { Text = "Cancel", Left = 430, Top = 8 });
            PrevButton.Button.Click += (s, e) => GoBack();
            NextButton.Button.Click += (s, e) => GoForward();
            CancelButton.Button.Click += (s, e) => Cancel();
            m_buttons.Controls.AddRange(new Control[] { PrevButton.Button, NextButton.Button, CancelButton.Button });
            Controls.Add(m_buttons);
        }

        public BaseWizardPage SelectedPage
        {
            get { return m_selected ?? (Pages.Count > 0 ? Pages[0] : null); }
            // Shows the page directly, without SelectedPageChanging or SelectedPageChanged;
            // DevExpress raises both when the selected page is set.
            set { ShowPage(value); }
        }

        /// <summary>The text of the last page that failed its validation.</summary>
        public string LastErrorText { get; private set; } = "";

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (m_selected == null && Pages.Count > 0)
                ShowPage(Pages[0]);
        }

        private void ShowPage(BaseWizardPage page)
        {
            foreach (var p in Pages)
                p.Visible = p == page;
            m_selected = page;
            page.RaisePageInit();
            PrevButton.Enabled = Pages.IndexOf(page) > 0;
            NextButton.Text = page is CompletionWizardPage ? "Finish" : "Next >";
            CustomizeCommandButtons?.Invoke(this, new CustomizeCommandButtonsEventArgs(this));
        }

        private bool Move(BaseWizardPage target, Direction d)
        {
            var prev = SelectedPage;
            var changing = new WizardPageChangingEventArgs(prev, target, d);
            SelectedPageChanging?.Invoke(this, changing);
            if (changing.Cancel || changing.Page == null)
                return false;
            ShowPage(changing.Page);
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, changing.Page, d));
            return true;
        }

        /// <summary>Next (or Finish on the completion page).</summary>
        public bool GoForward()
        {
            var page = SelectedPage;
            var click = new WizardCommandButtonClickEventArgs(page);
            NextClick?.Invoke(this, click);
            if (click.Handled)
                return false;
            var v = page.RaisePageValidating();
            if (!v.Valid)
            {
                LastErrorText = v.ErrorText;
                if (v.ErrorText != "")
                    MessageBox.Show(FindForm(), v.ErrorText, page.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            page.RaisePageCommit();
            int idx = Pages.IndexOf(page);
            if (idx == Pages.Count - 1)
            {
                var finish = new CancelEventArgs();
                FinishClick?.Invoke(this, finish);
                if (!finish.Cancel && FindForm() != null)
                    FindForm().DialogResult = DialogResult.OK;
                return !finish.Cancel;
            }
            return Move(Pages[idx + 1], Direction.Forward);
        }

        public bool GoBack()
        {
            var click = new WizardCommandButtonClickEventArgs(SelectedPage);
            PrevClick?.Invoke(this, click);
            if (click.Handled)
                return false;
            int idx = Pages.IndexOf(SelectedPage);
            return idx > 0 && Move(Pages[idx - 1], Direction.Backward);
        }

        private void Cancel()
        {
            var e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            if (!e.Cancel && FindForm() != null)
                FindForm().DialogResult = DialogResult.Cancel;
        }
    }
}
