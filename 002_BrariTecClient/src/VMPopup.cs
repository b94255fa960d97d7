/*
 * Shows the three texts of a BroadcastPopup and closes the window handed to SetWindow when
 * CloseCommand runs.
 */
using BrariTec.SharedBusiness;
using System.Windows;

namespace BrariTec.Client
{
    public class VMPopup : BaseViewModel
    {
        private BroadcastPopup _popup;
        private Window _w;

        public string Text1
        {
            get;
            set;
        }

        public string Text2
        {
            get;
            set;
        }

        public string Text3
        {
            get;
            set;
        }

        public BaseCommand CloseCommand
        {
            get;
            set;
        }

        public VMPopup(BroadcastPopup popup)
        {
            _popup = popup;
            // Texts are copied once here; later changes to the popup's texts are not reflected.
            Text1 = popup.Text1;
            Text2 = popup.Text2;
            Text3 = popup.Text3;

            CloseCommand = new BaseCommand(() =>
            {
                // Does nothing until SetWindow has supplied a window.
                _w?.Close();
            });
        }

        public void SetWindow(Window w)
        {
            _w = w;
        }
    }
}
