// Stand-in for DevExpress WinForms editors (XtraEditors), which can't be had here: only the event argument
// type the forms name in a handler.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ButtonPressedEventArgs : EventArgs
    {
    }
}
