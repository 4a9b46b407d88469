/*
 * Shows a wait cursor on construction and restores the default cursor on Dispose, for use in a
 * using block. When appStarting is true, it shows the app-starting cursor instead and does not
 * keep the form.
 */
using System;
using System.Windows.Forms;

namespace id.go.torlator.fenlerio.adminduk.Helper.Interfaces
{
    public class WaitCursor : IDisposable
    {
        private readonly Form _srcForm;

        public WaitCursor(Form form, bool appStarting = false)
        {
            if (appStarting)
            {
                Cursor.Current = Cursors.AppStarting;

                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            _srcForm = form;
        }

        public void Dispose()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}
