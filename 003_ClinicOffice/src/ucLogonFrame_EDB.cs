/*
 * Logon frame control built on ucFrameBase that overrides its mount, unmount and command hooks. As
 * shown, these overrides and the event handlers take no action. The manager and selection
 * accessors return null, so callers must handle a null result.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using CO_Plugin;
using CO_DB;
using PSPostcodeLookup;
using PSMail;
using PelroVo;
using AlneMex;
using DevExpress.Utils;
using DraraTix;
using DevExpress.XtraLayout.Utils;
using System.Drawing.Imaging;

namespace ClinicOffice
{
    public class ucLogonFrame_EDB : ucFrameBase
    {
        /// <summary>
        /// Stays null unless designer components are added, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            // Releases the container only on an explicit dispose and only if one was created;
            // base.Dispose still runs in every case.
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
         
        }
        #endregion
  
        /// <summary>
        /// Always returns null here, so callers receive no IEDBManager.
        /// </summary>
        IEDBManager GetEDBManagerForm()
        {
            return null;        
        }

        public ucLogonFrame_EDB()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
 
        protected override void OnMount()
        {
            
        }

        void t_Tick( object sender, EventArgs e )
        {
      
        }

        protected override void OnUnMount()
        {
   
        }

        /// <summary>
        /// Static, so its value is shared by every instance of this frame in the process and starts
        /// as true.
        /// </summary>
        static bool FirstTime = true;


        public override void DoCommand( string CommandStr )
        {
       
        }

        /// <summary>
        /// Both this getter and SelectedHost return null, so code reading them sees no database or
        /// host selected.
        /// </summary>
        string SelectedDatabase
        {
            get
            {
                return null;
            }
        }

        string SelectedHost
        {
            get
            {
                return null;
            }
        }


        void RefreshDatabaseList( string SelectDB )
        {

        }


        void Convert_COv4_to_COv5()
        {
         
        }


        void DoBackup( object sender, EventArgs e )
        {
          
        }

        void DoRestore( object sender, EventArgs e )
        {

        }

        void DoCheck( object sender, EventArgs e )
        {
       
        }

        void ResetSampleDatabase( string DestFolder )
        {
         
        
        }

        private void ucLogonFrame_Layout( object sender, LayoutEventArgs e )
        {
      
        }

        private void btLogon_Click( object sender, EventArgs e )
        {
      
        }

        private void timer1_Tick( object sender, EventArgs e )
        {
        
        }

        private void lbManage_Click( object sender, EventArgs e )
        {
         
        }

        private void edDatabase_SelectedIndexChanged( object sender, EventArgs e )
        {
        
        }


        private void imgStaff_DoubleClick( object sender, EventArgs e )
        {
           
        }



    }
}
