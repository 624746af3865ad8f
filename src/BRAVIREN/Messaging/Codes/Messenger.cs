/*
 * Maps the program's own icon, button and result enums onto the Windows Forms MessageBox, so
 * callers need no Windows Forms types. Show blocks until the box is closed and returns the mapped
 * result.
 */
using System.Windows.Forms;

namespace BRAVIREN.Messaging.Codes
{
    public enum MessengerTypes
    {
        Error,
        Exclamation,
        Stop,
        Warning,
        Question
    }

    public enum MessengerButtons
    {
        OK,
        YesNo
    }

    public enum MessageResult
    {
        Yes,
        No,
        OK,
        Cancel
    }

    /// <summary>
    /// The program's message box: right to left, with the caption, icon and buttons asked for.
    /// </summary>
    public static class Messenger
    {
        public static MessageResult Show(string caption, string text, MessengerTypes icon, MessengerButtons buttons = MessengerButtons.OK)
        {
            // Error is both the default and the icon for MessengerTypes.Error or any value not
            // listed below.
            MessageBoxIcon boxIcon = MessageBoxIcon.Error;
            switch (icon)
            {
                case MessengerTypes.Exclamation: boxIcon = MessageBoxIcon.Exclamation; break;
                case MessengerTypes.Stop: boxIcon = MessageBoxIcon.Stop; break;
                case MessengerTypes.Warning: boxIcon = MessageBoxIcon.Warning; break;
                case MessengerTypes.Question: boxIcon = MessageBoxIcon.Question; break;
            }
            // RightAlign together with RtlReading lays the text out right to left; the first
            // button is the default.
            DialogResult result = MessageBox.Show(text, caption,
                buttons == MessengerButtons.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, boxIcon,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            switch (result)
            {
                case DialogResult.Yes: return MessageResult.Yes;
                case DialogResult.No: return MessageResult.No;
                case DialogResult.OK: return MessageResult.OK;
                // Any other DialogResult comes back as Cancel.
                default: return MessageResult.Cancel;
            }
        }
    }
}
