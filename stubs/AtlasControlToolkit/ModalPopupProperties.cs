// Stand-in for AtlasControlToolkit.ModalPopupProperties (the old Atlas modal popup), which no registry serves.
// It governs the popup control it is made with: Show() makes that control visible, Hide() hides it.
using System.Web.UI;

namespace AtlasControlToolkit
{
    public class ModalPopupProperties
    {
        private Control _PopupControl;

        public ModalPopupProperties(Control popupControl)
        {
            _PopupControl = popupControl;
        }

        public void Show()
        {
            _PopupControl.Visible = true;
        }

        public void Hide()
        {
            _PopupControl.Visible = false;
        }
    }
}
