/*
 * A flag set for popup animations: direction bits sit from 1 to 0x10 and effect bits from 0x40000
 * up, so one of each can be combined, e.g. Slide | LeftToRight = 0x40001.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Serializing;

namespace ClinicOffice
{
    [Flags]
    public enum PopupAnimations
    {
        None = 0,
        LeftToRight = 1,
        RightToLeft = 2,
        TopToBottom = 4,
        BottomToTop = 8,
        Center = 0x10,
        Slide = 0x40000,
        Blend = 0x80000,
        Roll = 0x100000,
        SystemDefault = 0x200000
    }
}
