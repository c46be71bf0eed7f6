// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel (DevExpress WinForms suite, not served
// here): the chosen skin; choosing one raises StyleChanged.
using System;

namespace DevExpress.LookAndFeel
{
    public class SkinStyle
    {
        public static readonly SkinStyle Basic = new SkinStyle("Basic");
        public SkinStyle(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
        public override string ToString() { return SkinName; }
    }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public event EventHandler StyleChanged;
        public string SkinName { get; set; } = "";
        public string ActiveSkinName { get { return SkinName; } }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        /// <summary>The look and feel this one follows.</summary>
        public UserLookAndFeel ParentLookAndFeel { get; set; }

        public void SetSkinStyle(SkinStyle style) { SetSkinStyle(style.SkinName); }
        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
