/*
 * A clinical frame for images built on ucClinicalBase whose overrides leave it passive: its record
 * name is always "Image", Modified is always false, and loading, saving and printing do nothing.
 * Because Modified is false, the base CheckSave returns true without asking the user anything.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZenleVo;
using CO_DB;
using CO_Plugin;
using PSAdvPictureBox;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace ObvaNex
{
    /// <summary>
    /// Summary description for ucClinicalImage.
    /// </summary>
    public class ucClinicalImage : ucClinicalBase
    {
        #region DATA
        private System.ComponentModel.IContainer components;

        private cImg m_img;
        private int m_imgWidth, m_imgHeight;

        private AdvPictureBox m_advPicBox;
        #endregion

        #region PROTECTED
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// 
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        #region CONSTRUCTOR
        public ucClinicalImage()
		{
            // Hidden at creation, like the base frame, until the host shows it.
            this.Visible = false;
		}
		#endregion
		
		#region OVERRIDES

		#region clinical notes
		public override string RecordName
		{
			get
			{
				return "Image";
			}
		}
		#endregion

		#region modified
		public override bool Modified
		{
			get
			{
				// Always false, so CheckSave skips its save prompt for this frame.
				return false;
			}
		}
		#endregion
		
		#region editing commands

		/// <summary>
		/// Does not call the base, so m_record.load is not run for image records.
		/// </summary>
		public override void LoadRecord(long id) 
		{
		}

		public override void SaveRecord()
		{
		}
		#endregion
		#endregion

		#region interface PUBLIC

		public override void PrintRecord() 
		{
		}
		#endregion
	}
}
