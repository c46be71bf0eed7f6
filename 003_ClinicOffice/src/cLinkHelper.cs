/*
 * Builds a context menu of large icon buttons for jumping to linked records, and builds link
 * objects from database records. SetupLinkContextMenu clears the menu, adds one button per record
 * type (Staff, Patient, Contact, Associate), and adds an email button when a link is given. Each
 * button stores what it needs in its Tag: a cLink for record buttons, a boxed long id for the
 * email button. The shared click handlers close the owning drop-down and then act on that Tag.
 * CreateLinkForRecord separately turns a cDBBaseRec into a cLink whose display text is the record
 * type followed by the full name.
 */
using System;
using System.Windows.Forms;

using CO_DB;
using ZenleVo;

using DevExpress.XtraEditors;

namespace ClinicOffice
{
    public static class cLinkHelper
    {
        private static void AddMenuItem(ContextMenuStrip Menu, string Text, eRecordType RecordType, long id)
        {
            ToolStripButton btLink = new ToolStripButton();
            btLink.Text = Text;
            // Width scales with the caption, at 9 px per character; "Patient" (7 characters) gives
            // 63 px. The height is a fixed 86 px, with the image above the text.
            btLink.Size = new System.Drawing.Size(btLink.Text.Length * 9, 86);
            btLink.Overflow = ToolStripItemOverflow.Never;
            btLink.Visible = true;
            btLink.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btLink.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btLink.TextImageRelation = TextImageRelation.ImageAboveText;

            cLink link = new cLink(RecordType, id);
            btLink.Tag = link;
            // A record type outside these four cases leaves the button without an image.
            switch(RecordType)
            {
                case eRecordType.Staff: btLink.Image = ImageManager.CommonIL32.Images[(int)cImageManager.ImageIndex.Staff]; break;
                case eRecordType.Patient: btLink.Image = ImageManager.CommonIL32.Images[(int)cImageManager.ImageIndex.Patient]; break;
                case eRecordType.Contact: btLink.Image = ImageManager.CommonIL32.Images[(int)cImageManager.ImageIndex.Contact]; break;
                case eRecordType.Associate: btLink.Image = ImageManager.CommonIL32.Images[(int)cImageManager.ImageIndex.Associate]; break;
            }
            btLink.Click += new EventHandler(LinkMenuItemClicked);

            // Inserting at Items.Count appends, so buttons appear in the order they are added.
            Menu.Items.Insert(Menu.Items.Count, btLink);
        }
        private static void LinkMenuItemClicked(object sender, EventArgs e)
        {
            // Reads the owner and the cLink back from the sender. The drop-down is closed before
            // link.Go() runs.
            ToolStripDropDown down = ((sender as ToolStripButton).Owner) as ToolStripDropDown;
            cLink link = (sender as ToolStripButton).Tag as cLink;
            down.Close(ToolStripDropDownCloseReason.Keyboard);
            link.Go();
        }


        private static void AddEmailMenuItem(ContextMenuStrip Menu, long id)
        {
            ToolStripButton btLink = new ToolStripButton();
            btLink.Text = "email";
            btLink.Size = new System.Drawing.Size(btLink.Text.Length * 9, 86);
            btLink.Overflow = ToolStripItemOverflow.Never;
            btLink.Visible = true;
            btLink.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btLink.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btLink.TextImageRelation = TextImageRelation.ImageAboveText;

            // The id is boxed as a long. LinkEmailMenuItemClicked unboxes it with a (long) cast,
            // which requires exactly that type.
            btLink.Tag = id;
            btLink.Image = ImageManager.CommonIL32.Images[(int)cImageManager.ImageIndex.Email];
            btLink.Click += new EventHandler(LinkEmailMenuItemClicked);

            Menu.Items.Insert(Menu.Items.Count, btLink);
        }
        private static void LinkEmailMenuItemClicked(object sender, EventArgs e)
        {
            ToolStripDropDown down = ((sender as ToolStripButton).Owner) as ToolStripDropDown;
            long id = (long)(sender as ToolStripButton).Tag;
            down.Close(ToolStripDropDownCloseReason.Keyboard);
            cEmailDisplay.GetEmail(id);
        }

        public static void SetupLinkContextMenu(ContextMenuStrip Menu, cLink Link)
        {
            // Clearing first lets the same menu be set up repeatedly without accumulating buttons.
            Menu.Items.Clear();

            // The record-type buttons all carry cLink.NOLINK as their id.
            AddMenuItem(Menu, "Staff", eRecordType.Staff, cLink.NOLINK);
            AddMenuItem(Menu, "Patient", eRecordType.Patient, cLink.NOLINK);
            AddMenuItem(Menu, "Contact", eRecordType.Contact, cLink.NOLINK);
            AddMenuItem(Menu, "Associate", eRecordType.Associate, cLink.NOLINK);
            // The email button exists only for a non-null Link, and only Link.ID is used from it.
            if (Link != null)
                AddEmailMenuItem(Menu, Link.ID);
        }

        // helper for tracer to create links from entered values
        public static cLink CreateLinkForRecord(cDBBaseRec Rec)
        {
            // The display text is the enum name, a space, then FullName; a patient record gives
            // "Patient " + FullName. Any other record type keeps just the type name and a trailing
            // space.
            cLink link = new cLink(Rec.RecordType, Rec.ID);
            string strName = Rec.RecordType.ToString() + " ";
            switch(Rec.RecordType)
            {
                case eRecordType.Staff: strName += (Rec as DBStaff).FullName; break;
                case eRecordType.Patient: strName += (Rec as DBPatient).FullName; break;
                case eRecordType.Contact: strName += (Rec as DBContact).FullName; break;
                case eRecordType.Associate: strName += (Rec as DBAssociate).FullName; break;
            }
            link.DisplayText = strName;
            return link;
        }

	}
}
