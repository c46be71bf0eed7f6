using System;

namespace ClinicOffice
{
    public partial class MyEmailFolderSelectorEdit
    {
        /// <summary>The folder now chosen in the selector (its id).</summary>
        public delegate void OnSelectionChangedDelegate(MyEmailFolderSelectorEdit sender, EventArgs e, long? id);
    }
}
