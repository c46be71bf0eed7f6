using System;
using System.Windows.Forms;
using DevExpress.Utils;
using PennyLib;
using CoreUtils;

namespace ClinicOffice
{
	/// <summary>
	/// Memo box for ';'-separated e-mail addresses, with a lookup popup that suggests addresses for
	/// the entry under the caret.
	/// </summary>
	public class MyEmailEdit : DevExpress.XtraEditors.MemoEdit
	{
		private MyEmailEditPopupContainer	m_popupContainer;
		private MyEmailEditLookup			m_lookup;
        /// <summary>
        /// Callback that takes an address and returns the hint text; a blank result leaves the
        /// tooltip unchanged.
        /// </summary>
        public delegate string delOnShowEmailHint(string email);
        private delOnShowEmailHint ed;
		private ToolTipController			m_toolTipController;
		private bool m_charKeyJustPressed=false;	// removes key repeat effect?
		private string m_originalTip;
		private System.ComponentModel.IContainer components;

		/// <summary>The look-up that the drop-down (MyEmailEditPopupContainer) shows.</summary>
		internal MyEmailEditLookup Lookup { get { return m_lookup; } }

		/// <summary>The address at the caret (null where there is none).</summary>
		internal string TextAtCaret { get { return GetTextAtCursorPos(); } }

		// Sets a table as the from specifying colums names of Email and DisplayName
		// columns with ColumnNames hashtable
		//
		public void SetSourceTable(System.Data.DataTable Value)
		{
			m_lookup.SetSourceTable(Value);
		}

		// Adds a single email to lookup
		//
		public void AddEmail(MailBee.Mime.EmailAddress Email)
		{
			m_lookup.AddEmail(Email);
		}

		// Adds on email to lookup
		//
		public void AddEmail(string Email, string DisplayName)
		{
			m_lookup.AddEmail(Email, DisplayName);
		}

		// Event which is fired when an email is going to be shown to the
		// user. Gives the user a chance to set the hinttext
		//
		public event delOnShowEmailHint OnShowEmailHint
		{
			add { ed += new delOnShowEmailHint(value); }
			remove { ed -= new delOnShowEmailHint(value); }
		}


		public MyEmailEdit()
		{
			Setup();
		}

		/// <summary>
		/// The container argument is not used; this does the same setup as the default constructor.
		/// </summary>
		public MyEmailEdit(System.ComponentModel.IContainer container)
		{
			Setup();
		}

		private void Setup()
		{
			m_toolTipController = new ToolTipController();
			m_toolTipController.BeforeShow +=new ToolTipControllerBeforeShowEventHandler(m_toolTipController_BeforeShow);


			using(WaitCursor wc=new WaitCursor())
			{
				this.SuspendLayout();

				m_lookup = new MyEmailEditLookup();
				m_lookup.MouseUp += new EventHandler(OnLookup_MouseUp);
				m_lookup.EnterPressed += new EventHandler(OnLookup_EnterPressed);

				m_popupContainer = new MyEmailEditPopupContainer(this);
				this.ResumeLayout(false);
			}
		}

		/// <summary>
		/// Replaces the ';'-delimited entry at the caret with the selected lookup address and puts
		/// the caret after it. Returns false when the lookup has no first row or the caret is not
		/// inside an entry.
		/// </summary>
		private bool InsertSelectedEmailAtCursorPos()
		{
			if (m_lookup.CurrentView.GetDataRow(0) == null)
				return false;


			string st = m_lookup.Email;

			int cursor,len;
			GetEmailPointsFromCaret(out cursor,out len);
			if(cursor==-1) return false;

			this.Text = this.Text.Remove(cursor, len);
			this.Text = this.Text.Insert(cursor, st);
			this.Select(cursor+st.Length, 0);


			return true;
		}
		
		private void GetEmailPointsFromCaret(out int st, out int len)
		{
			int currentPos=this.SelectionStart;
			GetEmailPointsFromCharIndex(currentPos, out st,out len);
		}

		// Gets the position and the length from the email string
		// starting from the input CharIndex
		//
		// For example, when the input string is "Hello,|" followed by an address:
		//		st = The position of the '|' char
		//		len = The length of the address
		//
		private void GetEmailPointsFromCharIndex(int CharIndex, out int st, out int len)
		{
			// Return unsuccesfully if inputpos is 0 or actual email string
			// is empty
			//
			if ((CharIndex<=0 || (this.Text.Length==0) || (CharIndex>this.Text.Length)))
			{
				st=-1; len=0;
				return;
			}

			// Find position of previous end of email string. This will be
			// actual starting point of our email
			//
			int tmp=this.Text.LastIndexOf(';',CharIndex-1);
			st = tmp<0 ? 0 : tmp+1;

			// Find character num of next email end point and subtract starting
			// point from.
			//
			tmp=this.Text.IndexOf(';',CharIndex);
			if(tmp<0)	tmp=this.Text.Length;
			len= tmp - st;
		}

		private string GetTextAtCursorPos()
		{
			int st,len;
			GetEmailPointsFromCaret(out st,out len);
			// len is 0 whenever st is -1, so a null return also covers the case where the position
			// was not found.
			if (len<0)
				throw new Exception("GetTextAtCursorPos::len<0 -  Error getting position of text marker");
			if (len==0)
				return null;
			return Text.Substring(st, len);
		}

		


		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
		}

		protected override void OnEditValueChanged()
		{
			if(!this.IsHandleCreated) return;

			// An edit inside an entry opens the popup when hidden and keeps it open, refiltered,
			// when shown.
			if(ContainsFocus)
			{
				int st, len;
				GetEmailPointsFromCaret(out st,out len);
				if (st >= 0 && len > 0)
				{
					if(!m_popupContainer.Visible)
						m_popupContainer.ShowEmailWindow();
					else
						m_lookup.Filter(GetTextAtCursorPos());
				}
			}
			base.OnEditValueChanged ();
		}
		protected override void OnLeave(EventArgs e)
		{
			// When an address was just chosen with Enter, the popup is already hidden; the flag is
			// reset for the next time focus leaves.
			if (!m_popupContainer.Enter_Pressed)
				m_popupContainer.HideEmailWindow();

			m_popupContainer.Enter_Pressed = false;

			base.OnLeave (e);
		}

		/// <summary>
		/// Every key goes to the editor, except Tab while the popup is showing, so Tab can still
		/// move focus then.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if(m_popupContainer.Visible && keyData==Keys.Tab)
				return false;
			return true;
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(m_popupContainer.Visible && (e.KeyCode==Keys.Up || e.KeyCode==Keys.Down || e.KeyCode==Keys.Enter) )
			{
				// Navigation keys are ignored while this flag is set; nothing in this class ever
				// sets it.
				if(m_charKeyJustPressed) return;

				if(e.KeyCode==Keys.Enter)
				{
					if(!m_popupContainer.IsDisplayingData) return;		// No data to edit

					InsertSelectedEmailAtCursorPos();
					m_popupContainer.Enter_Pressed=true;
					m_popupContainer.HideEmailWindow();
				}
				else if(e.KeyCode==Keys.Down)
				{
					m_lookup.Down();
				}
				else if(e.KeyCode==Keys.Up)
				{
					m_lookup.Up();
				}


				// Reset popup container's focus, because some key operations
				// will force focus to popupcontainer
				//
				Focus();

				e.Handled=true;
			}
			base.OnKeyDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left ||
                (e.Button & MouseButtons.Right) == MouseButtons.Right)
			{
                // Any selection longer than one character blocks the popup toggle.
                if(this.SelectionLength>1) return;
				
				int st, len;
				GetEmailPointsFromCharIndex(GetCharIndexFromPosition(e.Location), out st,out len);
				if (st >= 0 && len > 0)
				{
					if(!m_popupContainer.Visible)
						m_popupContainer.ShowEmailWindow();
					else
						m_popupContainer.HideEmailWindow();
				}
				Focus();
			}
			base.OnMouseUp (e);
		}
		private int GetCharIndexFromPosition(System.Drawing.Point p)
		{
			// Converts the point to MaskBox client coordinates, because character indexes belong
			// to the inner box.
			return MaskBox.GetCharIndexFromPosition(MaskBox.PointToClient(PointToScreen(p)));
		}

		private void m_toolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
		{
            if (ed != null)
            {
                string t = ed(m_lookup.Email);
                if (CoreUtils.Str.AllTrim(t).Length > 0)
                {
                    // Only the tooltip item at index 1 is overwritten; the as-cast skips it when
                    // that entry is not a ToolTipItem.
                    ToolTipItem item = e.SuperTip.Items[1] as ToolTipItem;
                    if (item != null)
                        item.Text = t;
                }
            }
		}

		private void OnLookup_MouseUp(object sender, EventArgs e)
		{
			if(InsertSelectedEmailAtCursorPos())
			{
                m_popupContainer.Enter_Pressed = true;
                m_popupContainer.HideEmailWindow();
			}
		}
        private void OnLookup_EnterPressed(object sender, EventArgs e)
		{
            m_popupContainer.Enter_Pressed = true;
            m_popupContainer.HideEmailWindow();
            Select(this.Text.Length,0);
            Focus();
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
