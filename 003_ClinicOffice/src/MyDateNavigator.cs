/*
 * Extends the scheduler's date navigator so the week's first day can be set from code.
 * FirstDayOfWeek returns a backing field, and setting CustomFirstDayOfWeek to a different day
 * stores it and asks the control to redo its layout.
 */
using System;
using System.Drawing.Drawing2D;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Native;

namespace ClinicOffice {
    public class MyDateNavigator : DateNavigator {
        DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
        public override DayOfWeek FirstDayOfWeek {
            get {
                return firstDayOfWeek;
            }
        }

        public DayOfWeek CustomFirstDayOfWeek {
            get {
                return firstDayOfWeek;
            }
            set {
                if (firstDayOfWeek != value) {
                    firstDayOfWeek = value;
                    LayoutChanged();
                }
            }
        }
        public MyDateNavigator() : base() { }
    }
}
