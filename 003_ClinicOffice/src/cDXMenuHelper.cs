/*
 * Static helpers that build DevExpress and WinForms popup menus for the clinic UI. Every
 * DevExpress Add/Insert overload funnels into one of three Insert methods (plain item, check item,
 * submenu), which create the item, look up its 16px image from ImageManager.CommonIL16 by casting
 * the ImageIndex to int, and insert it at the given position. The appointment-status helpers come
 * in pairs: CreateAppStatusSubMenu fills a fixed nine-item list, and SelectCorrectAppStatus then
 * marks one of those positions by setting its Tag to "TAG_DEF". The Select call must follow the
 * Create call, because it addresses items purely by position.
 */
using System;
using System.Windows.Forms;

using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

using CO_DB;
using ZenleVo;

namespace ClinicOffice
{
    public static class cDXMenuHelper
    {
        /// <summary>
        /// Appends by inserting at Items.Count; with 3 existing items the new one lands at index 3.
        /// The Tag is null.
        /// </summary>
        public static DXMenuItem DXMenu_AddItem(DXMenuItemCollection Items, string Caption, EventHandler OnClick, cImageManager.ImageIndex ImgIdx, bool BeginGroup)
        {return DXMenu_InsertItem(Items, Caption, OnClick, ImgIdx, BeginGroup, Items.Count);}
        public static DXMenuItem DXMenu_AddItem(DXMenuItemCollection Items, string Caption, EventHandler OnClick, cImageManager.ImageIndex ImgIdx, bool BeginGroup, object Tag)
        {return DXMenu_InsertItem(Items, Caption, OnClick, ImgIdx, BeginGroup, Items.Count, Tag);}
        public static DXMenuItem DXMenu_InsertItem(DXMenuItemCollection Items, string Caption, EventHandler OnClick, cImageManager.ImageIndex ImgIdx, bool BeginGroup, int InsertPos)
        {return DXMenu_InsertItem(Items, Caption, OnClick, ImgIdx, BeginGroup, InsertPos, null);}
        
        /// <summary>
        /// Every plain-item overload ends here. The image is set only when ImgIdx is not Blank, so
        /// Blank leaves the item without an image. Any InsertPos that Insert accepts works;
        /// Items.Count appends.
        /// </summary>
        public static DXMenuItem DXMenu_InsertItem(DXMenuItemCollection Items, string Caption, EventHandler OnClick, cImageManager.ImageIndex ImgIdx, bool BeginGroup, int InsertPos, object Tag)
        {
            DXMenuItem item = new DXMenuItem(Caption, OnClick);
            if(ImgIdx != cImageManager.ImageIndex.Blank)
                item.Image = ImageManager.CommonIL16.Images[(int)ImgIdx];
            if(BeginGroup)
                item.BeginGroup = true;
            // Tag is stored even when null, so a later DXMenu_FindItemFromTagStart can match it
            // only if a string was passed in.
            item.Tag = Tag;
                
            Items.Insert(InsertPos, item);
            
            return item;
        }   
        
        public static DXMenuCheckItem DXMenu_AddCheckItem(DXMenuItemCollection Items, string Caption, EventHandler OnClick, cImageManager.ImageIndex ImgIdx, bool BeginGroup)
        {return DXMenu_InsertCheckItem(Items, Caption, OnClick, ImgIdx, BeginGroup, Items.Count);}
        public static DXMenuCheckItem DXMenu_AddCheckItem(DXMenuItemCollection Items, string Caption, EventHandler OnClick, cImageManager.ImageIndex ImgIdx, bool BeginGroup, object Tag)
        {return DXMenu_InsertCheckItem(Items, Caption, OnClick, ImgIdx, BeginGroup, Items.Count, Tag);}
        public static DXMenuCheckItem DXMenu_InsertCheckItem(DXMenuItemCollection Items, string Caption, EventHandler OnClick, cImageManager.ImageIndex ImgIdx, bool BeginGroup, int InsertPos)
        {return DXMenu_InsertCheckItem(Items, Caption, OnClick, ImgIdx, BeginGroup, InsertPos, null);}
        
        /// <summary>
        /// Unlike DXMenu_InsertItem, the image is always read from the list, and the item always
        /// starts unchecked (the false argument).
        /// </summary>
        public static DXMenuCheckItem DXMenu_InsertCheckItem(DXMenuItemCollection Items, string Caption, EventHandler OnClick, cImageManager.ImageIndex ImgIdx, bool BeginGroup, int InsertPos, object Tag)
        {
            DXMenuCheckItem item = new DXMenuCheckItem(Caption, false, ImageManager.CommonIL16.Images[(int)ImgIdx], OnClick);
            if(BeginGroup)
                item.BeginGroup = true;
            item.Tag = Tag;
                
            Items.Insert(InsertPos, item);
            
            return item;
        }   
        
        public static DXSubMenuItem DXMenu_AddMenu(DXMenuItemCollection Items, string Caption, EventHandler OnBeforePopup, cImageManager.ImageIndex ImgIdx, bool BeginGroup)
        {return DXMenu_InsertMenu(Items, Caption, OnBeforePopup, ImgIdx, BeginGroup, Items.Count);}
        
        /// <summary>
        /// OnBeforePopup is wired to BeforePopup, so the handler runs each time before the submenu
        /// opens and can rebuild its items at that point.
        /// </summary>
        public static DXSubMenuItem DXMenu_InsertMenu(DXMenuItemCollection Items, string Caption, EventHandler OnBeforePopup, cImageManager.ImageIndex ImgIdx, bool BeginGroup, int InsertPos)
        {
            DXSubMenuItem item = new DXSubMenuItem(Caption);
            if(ImgIdx != cImageManager.ImageIndex.Blank)
                item.Image = ImageManager.CommonIL16.Images[(int)ImgIdx];
            if(BeginGroup)
                item.BeginGroup = true;
            item.BeforePopup += OnBeforePopup;
             
            Items.Insert(InsertPos, item);
            
            return item;
        }   
        
        /// <summary>
        /// Returns the first item, in collection order, whose Tag is a string beginning with
        /// TagStart. Items with a null or non-string Tag are skipped, and null is returned when
        /// nothing matches. For example, "TAG_DEF" finds the item marked by SelectCorrectAppStatus.
        /// </summary>
        public static DXMenuItem DXMenu_FindItemFromTagStart(DXMenuItemCollection Items, string TagStart)
        {
            foreach(DXMenuItem item in Items)
            {
                string tag = item.Tag as string;
                if(tag != null && tag.StartsWith(TagStart))
                    return item;
            }
            return null;
        }

        // helper for appointment status popup
        public static void CreateAppStatusSubMenu(DXSubMenuItem ParentMenuItem, EventHandler OnClick)
        {
            // Clearing the old items and the parent Tag lets this run on every popup without
            // piling up duplicates. The new items carry null Tags, so no earlier "TAG_DEF" mark
            // survives.
            ParentMenuItem.Items.Clear();            
            ParentMenuItem.Tag = null;

            // The positions 0 to 8 fixed here are the indexes SelectCorrectAppStatus relies on.
            // Reordering, adding or removing an entry means updating both switch statements.
            DXMenu_InsertItem(ParentMenuItem.Items, "Tentative Appointment (Grey)",    OnClick, cImageManager.ImageIndex.CalApptTentative, false, 0);
            DXMenu_InsertItem(ParentMenuItem.Items, "Waiting (Light Amber)",           OnClick, cImageManager.ImageIndex.CalApptWaiting,   false, 1);
            DXMenu_InsertItem(ParentMenuItem.Items, "Next Patient (Marine Green)",     OnClick, cImageManager.ImageIndex.CalApptNextUp,    false, 2);
            DXMenu_InsertItem(ParentMenuItem.Items, "Arrived (Orange)",               OnClick, cImageManager.ImageIndex.CalApptArrived,   false, 3);
            DXMenu_InsertItem(ParentMenuItem.Items, "Under Treatment (Teal)",         OnClick, cImageManager.ImageIndex.CalApptUnder,     false, 4);
            DXMenu_InsertItem(ParentMenuItem.Items, "On Hold (Pale Blue)",            OnClick, cImageManager.ImageIndex.CalApptOnHold,    false, 5);
            DXMenu_InsertItem(ParentMenuItem.Items, "Ready (Slate Blue)",             OnClick, cImageManager.ImageIndex.CalApptReady,     false, 6);
            DXMenu_InsertItem(ParentMenuItem.Items, "Confirmed (Light Green)",        OnClick, cImageManager.ImageIndex.CalApptConfirmed, false, 7);
            DXMenu_InsertItem(ParentMenuItem.Items, "Default (Straw Yellow)",         OnClick, cImageManager.ImageIndex.CalApptBooked,    false, 8);
        }

        public static void SelectCorrectAppStatus(DXMenuItemCollection Items, long appstatus_id)
        {
            // Maps a status id to a position in the list built above. For example,
            // cAppStatus.ARRIVED sets Items[3] ("Arrived (Orange)"). Any id not listed, including
            // the booked status, falls to Items[8], the Default entry. Only one Tag is set and no
            // other Tag is cleared.
            switch(appstatus_id)
            {
                case cAppStatus.AWAITED:        Items[1].Tag = "TAG_DEF"; break;
                case cAppStatus.NEXTUP:         Items[2].Tag = "TAG_DEF"; break;
                case cAppStatus.ARRIVED:        Items[3].Tag = "TAG_DEF"; break;
                case cAppStatus.UNDERTREATMENT: Items[4].Tag = "TAG_DEF"; break;
                case cAppStatus.ONHOLD:         Items[5].Tag = "TAG_DEF"; break;
                case cAppStatus.READY:          Items[6].Tag = "TAG_DEF"; break;
                case cAppStatus.CONFIRMED:      Items[7].Tag = "TAG_DEF"; break;
                case cAppStatus.TENTATIVE:      Items[0].Tag = "TAG_DEF"; break;
                default:                        Items[8].Tag = "TAG_DEF"; break;
            }
        }

        // helper for appointment status popup
        public static void CreateAppStatusSubMenu(ToolStripMenuItem ParentMenuItem, EventHandler OnClick)
        {
            // WinForms counterpart of the DevExpress version above. Each DropDownItems.Add
            // appends, so the entries end up at positions 0 to 8 in the order written.
            ParentMenuItem.DropDownItems.Clear();

            ParentMenuItem.DropDownItems.Add("Tentative Appointment (Grey)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptTentative], OnClick);
            ParentMenuItem.DropDownItems.Add("Waiting (Light Amber)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptWaiting], OnClick);
            ParentMenuItem.DropDownItems.Add("Next Patient (Marine Green)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptNextUp], OnClick);
            ParentMenuItem.DropDownItems.Add("Arrived (Orange)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptArrived], OnClick);
            ParentMenuItem.DropDownItems.Add("Under Treatment (Teal)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptUnder], OnClick);
            ParentMenuItem.DropDownItems.Add("On Hold (Pale Blue)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptOnHold], OnClick);
            ParentMenuItem.DropDownItems.Add("Ready (Slate Blue)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptReady], OnClick);
            ParentMenuItem.DropDownItems.Add("Confirmed (Light Green)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptConfirmed], OnClick);
            ParentMenuItem.DropDownItems.Add("Default (Yellow)", ImageManager.CommonIL16.Images[(int)cImageManager.ImageIndex.CalApptBooked], OnClick);
        }

        public static void SelectCorrectAppStatus(ToolStripMenuItem ParentMenuItem, long appstatus_id)
        {
            // Uses the same position map as the DevExpress version and assumes the drop-down was
            // filled by the ToolStripMenuItem CreateAppStatusSubMenu. Unlisted ids mark position
            // 8.
            switch(appstatus_id)
            {
                case cAppStatus.AWAITED:        ParentMenuItem.DropDownItems[1].Tag = "TAG_DEF"; break;
                case cAppStatus.NEXTUP:         ParentMenuItem.DropDownItems[2].Tag = "TAG_DEF"; break;
                case cAppStatus.ARRIVED:        ParentMenuItem.DropDownItems[3].Tag = "TAG_DEF"; break;
                case cAppStatus.UNDERTREATMENT: ParentMenuItem.DropDownItems[4].Tag = "TAG_DEF"; break;
                case cAppStatus.ONHOLD:         ParentMenuItem.DropDownItems[5].Tag = "TAG_DEF"; break;
                case cAppStatus.READY:          ParentMenuItem.DropDownItems[6].Tag = "TAG_DEF"; break;
                case cAppStatus.CONFIRMED:      ParentMenuItem.DropDownItems[7].Tag = "TAG_DEF"; break;
                case cAppStatus.TENTATIVE:      ParentMenuItem.DropDownItems[0].Tag = "TAG_DEF"; break;
                default:                        ParentMenuItem.DropDownItems[8].Tag = "TAG_DEF"; break;
            }
        }

        // helper for appointment type
        public static void CreateAppTypeSubMenu(DXSubMenuItem ParentMenuItem, EventHandler OnClick)
        {
            // Items are appended after whatever the submenu already holds, one per entry in
            // mySettings.AppTypes, in enumeration order. The collection is not cleared first.
            foreach (cAppType apptype in mySettings.AppTypes)
            {
                DXMenu_AddItem(ParentMenuItem.Items, apptype.shorttext, OnClick, cImageManager.ImageIndex.CalAppt, false);
            }
        }

        public static void SelectCorrectAppType(DXMenuItemCollection Items, long apptype_id)
        {
            // The index returned by cAppType.GetIndexFromID is used directly as a menu position.
            // It lines up only when the app-type items begin at position 0 and follow the same
            // order.
            int i = cAppType.GetIndexFromID(apptype_id);
            Items[i].Tag = "TAG_DEF";
        }
    }
}
