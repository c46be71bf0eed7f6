namespace PSPopupControl
{
    /// <summary>A control shown in a pop-up, told when the pop-up opens and closes.</summary>
    public interface IPopupContent
    {
        void OnPopupShown();
        void OnPopupClosed();
    }
}
