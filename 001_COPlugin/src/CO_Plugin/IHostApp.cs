/*
 * Contract for the host application: the selected clinic and its change event, mounting frames by
 * ID, hiding ribbon pages or items, and the controller, pin, working and message services.
 */
using CO_DB;
using System;

namespace CO_Plugin
{
    public interface IHostApp
    {
        long SelectedClinicID { get; set; }
        string SelectedClinicName { get; }
        event EventHandler OnClinicChanged;

        void SetClinicStatusBarLabel(string Value);
        void MountFrame(int NewFrameID);
        void MountFrame(int NewFrameID, string CommandStr);
        
        IController Controller { get; }
        IPinManager PinManager { get; }
        IWorking Work { get; }
        IMessageCentre MessageCentre { get; }

        void HideRibbonPage(string PageCaption);
        void HideRibbonItem(string DesignTimeName);
    }
}
