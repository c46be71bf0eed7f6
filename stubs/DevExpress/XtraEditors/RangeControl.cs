// Stand-in for DevExpress.XtraEditors.RangeControl and its client interface (DevExpress WinForms
// suite, not served here): a strip that its client (IRangeControlClient) draws, with a selected range
// over it; a click selects the part of the strip under the mouse, as wide as the selected range, and
// both the control (RangeChanged) and its client (OnRangeChanged) hear of it. Values are the client's,
// positions along the strip are normalized to 0..1.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors
{
    public enum RangeControlClientOrientation { Horizontal, Vertical }

    public interface IRangeControl { void Invalidate(); }

    public class RangeControlRange
    {
        public object Minimum { get; set; }
        public object Maximum { get; set; }
    }

    public class NormalizedRangeInfo
    {
        public NormalizedRangeInfo(double Minimum, double Maximum) { Range = new RangeControlRange { Minimum = Minimum, Maximum = Maximum }; }
        public RangeControlRange Range { get; }
    }

    public class RangeControlHitInfo
    {
        public RangeControlHitInfo(Point HitPoint) { this.HitPoint = HitPoint; }
        public Point HitPoint { get; }
    }

    public class RulerInfoArgs : EventArgs { }

    public class RangeControlPaintEventArgs : EventArgs
    {
        public RangeControlPaintEventArgs(RangeControl RangeControl, Graphics Graphics, Rectangle ContentBounds)
        {
            this.RangeControl = RangeControl;
            Cache = new GraphicsCache(Graphics);
            this.ContentBounds = ContentBounds;
        }
        public RangeControl RangeControl { get; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle ContentBounds { get; }
    }

    public class RangeControlClientRangeEventArgs : EventArgs
    {
        public RangeControlRange Range { get; set; }
    }
    public delegate void ClientRangeChangedEventHandler(object sender, RangeControlClientRangeEventArgs e);

    public class RangeControlRangeEventArgs : EventArgs
    {
        public RangeControlRange Range { get; set; }
    }
    public delegate void RangeChangedEventHandler(object sender, RangeControlRangeEventArgs range);

    public interface IRangeControlClient
    {
        bool IsValidType(Type type);
        void UpdateHotInfo(RangeControlHitInfo hitInfo);
        void UpdatePressedInfo(RangeControlHitInfo hitInfo);
        void OnClick(RangeControlHitInfo hitInfo);
        bool IsValid { get; }
        string InvalidText { get; }
        object GetOptions();
        event ClientRangeChangedEventHandler RangeChanged;
        void OnRangeChanged(object rangeMinimum, object rangeMaximum);
        bool SupportOrientation(RangeControlClientOrientation orientation);
        bool IsCustomRuler { get; }
        List<object> GetRuler(RulerInfoArgs e);
        void OnRangeControlChanged(IRangeControl rangeControl);
        void OnResize();
        void Calculate(Rectangle contentRect);
        double ValidateScale(double newScale);
        int RangeBoxTopIndent { get; }
        int RangeBoxBottomIndent { get; }
        string RulerToString(int index);
        object RulerDelta { get; }
        double NormalizedRulerDelta { get; }
        object GetValue(double normalizedValue);
        double GetNormalizedValue(object value);
        string ValueToString(double normalizedValue);
        void ValidateRange(NormalizedRangeInfo info);
        void DrawContent(RangeControlPaintEventArgs e);
        bool DrawRuler(RangeControlPaintEventArgs e);
        Rectangle CalculateSelectionBounds(RangeControlPaintEventArgs e, Rectangle rect);
        void DrawSelection(RangeControlPaintEventArgs e);
    }

    public class RangeControl : Control, IRangeControl
    {
        private IRangeControlClient m_client;

        public RangeControl() { DoubleBuffered = true; Height = 60; }

        public IRangeControlClient Client
        {
            get { return m_client; }
            set { m_client = value; m_client?.OnRangeControlChanged(this); Invalidate(); }
        }

        /// <summary>The selected range, in the client's values.</summary>
        public RangeControlRange SelectedRange { get; } = new RangeControlRange();

        public event RangeChangedEventHandler RangeChanged;

        /// <summary>Selects the range (client values) and tells the control's and the client's listeners.</summary>
        public void SelectRange(object Minimum, object Maximum)
        {
            SelectedRange.Minimum = Minimum;
            SelectedRange.Maximum = Maximum;
            m_client?.OnRangeChanged(Minimum, Maximum);
            RangeChanged?.Invoke(this, new RangeControlRangeEventArgs { Range = SelectedRange });
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_client == null || !m_client.IsValid)
                return;
            m_client.Calculate(ClientRectangle);
            var args = new RangeControlPaintEventArgs(this, e.Graphics, ClientRectangle);
            m_client.DrawContent(args);
            // The client's DrawRuler is never called here, so no ruler shows, unlike DevExpress,
            // which draws one.
            m_client.DrawSelection(args);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); m_client?.OnResize(); Invalidate(); }

        /// <summary>
        /// Only a click moves the range here; DevExpress also lets the user drag the selection and
        /// its edges.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (m_client == null || Width <= 0 || SelectedRange.Minimum == null || SelectedRange.Maximum == null)
                return;
            m_client.OnClick(new RangeControlHitInfo(e.Location));
            double width = m_client.GetNormalizedValue(SelectedRange.Maximum) - m_client.GetNormalizedValue(SelectedRange.Minimum);
            double at = Math.Max(0, Math.Min(1 - width, e.X / (double)Width));
            SelectRange(m_client.GetValue(at), m_client.GetValue(at + width));
        }
    }
}
