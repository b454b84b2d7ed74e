namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Android gravity mapping constants
    /// https://developer.android.com/reference/android/view/Gravity.html
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// Values match Android's, so they pass through unchanged; vertical and horizontal flags
        /// combine with OR, e.g. TOP | LEFT = 0x33.
        /// </summary>
        TOP = 0x30,
        BOTTOM = 0x50,
        LEFT = 0x03,
        RIGHT = 0x05,
        CENTER_HORIZONTAL = 0x01
    }
}
