/*
 * A disposable database manager: Show takes a starting eCmdOnShow command, and the properties
 * report the selected database and whether any databases changed.
 */
using System;
using System.Windows.Forms;

namespace ClinicOffice
{
    public interface IEDBManager : IDisposable
    {
        DialogResult Show(eCmdOnShow Command);
        string SelectedDB { get; set; }
        bool DatabasesChanged { get; }
    }
}
